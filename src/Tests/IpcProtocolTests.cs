/*
 * Checks the snapshot protocol: a JSON round trip through the source-generated context, the flags
 * that block rate calculation, the IdentityKey fallback, and parsing a snapshot with no
 * diagnostics. Each test builds its input inline and shares no state with the others.
 */
using System.Text.Json;
using DataUsageMonitor.Core;

namespace DataUsageMonitor.Core.Tests;

public class IpcProtocolTests
{
    [Fact]
    public void LiveUsageJsonContext_RoundTripsSnapshot()
    {
        // The unchecked cast gives a negative long with the sign bit set, so the round trip must
        // keep an AppId at the edge of the signed range unchanged.
        const long appIdentityId = unchecked((long)0x8000_0000_0000_0001L);

        var snapshot = new LiveUsageSnapshot(
            IpcProtocol.CurrentVersion,
            12,
            new(2025, 1, 1, 0, 0, 0, TimeSpan.Zero),
            .5,
            10,
            20,
            3,
            4,
            0,
            0,
            0,
            0,
            UsageQualityFlags.None,
            [new LiveAppUsage(42, "chrome.exe", 10, 20)],
            new LiveCollectorDiagnostics(
                [new LiveAdapterInfo("1/1/abc", "Ethernet", "Ethernet")],
                AdapterSelectionMode.Adapters,
                1.25,
                524_288));
        // The with expression replaces only Apps and keeps every other value, including
        // Diagnostics.
        snapshot = snapshot with
        {
            Apps = [new LiveAppUsage(appIdentityId, "chrome.exe", 10, 20)],
        };

        var json = IpcProtocol.SerializeSnapshot(snapshot);
        // Parsing through the same context maps the camelCase names back onto the record's
        // constructor parameters.
        var parsed = JsonSerializer.Deserialize(json, LiveUsageJsonContext.Default.LiveUsageSnapshot);

        Assert.NotNull(parsed);
        Assert.Equal(IpcProtocol.CurrentVersion, parsed!.ProtocolVersion);
        Assert.Single(parsed.Apps);
        Assert.Equal(appIdentityId, parsed.Apps[0].AppId);
        Assert.Single(parsed.Diagnostics.SelectedAdapters);
        Assert.Equal("Ethernet", parsed.Diagnostics.SelectedAdapters[0].Name);
        Assert.Equal(AdapterSelectionMode.Adapters, parsed.Diagnostics.AdapterSelectionMode);
        Assert.Equal(1.25, parsed.Diagnostics.CpuPercent);
        Assert.Equal(524_288, parsed.Diagnostics.WorkingSetBytes);
    }

    [Theory]
    [InlineData(UsageQualityFlags.None, true)]
    [InlineData(UsageQualityFlags.WarmingUp, false)]
    [InlineData(UsageQualityFlags.CounterReset, false)]
    [InlineData(UsageQualityFlags.AdapterChanged, false)]
    public void CanCalculateRate_IsBlockedByAnyOfTheThreeFlags(UsageQualityFlags quality, bool expected)
    {
        var snapshot = new LiveUsageSnapshot(
            IpcProtocol.CurrentVersion, 1, DateTimeOffset.UnixEpoch, 1, 0, 0, 0, 0, 0, 0, 0, 0, quality, []);

        Assert.Equal(expected, snapshot.CanCalculateRate);
    }

    [Theory]
    [InlineData(null, "42")]
    [InlineData("", "42")]
    [InlineData("   ", "42")]
    [InlineData("svc:Dnscache", "svc:Dnscache")]
    public void LiveAppUsage_IdentityKeyFallsBackToAppIdText(string? identityKey, string expected)
    {
        // The null-forgiving operator lets the null case reach the constructor, where the fallback
        // turns null, empty and whitespace keys into "42".
        var app = new LiveAppUsage(42, "svchost.exe", 1, 2, identityKey!);

        Assert.Equal(expected, app.IdentityKey);
    }

    [Fact]
    public void LiveUsageJsonContext_LeavesDiagnosticsNullWhenMissing()
    {
        // Members left out of the JSON take defaults: counts and times get zero values, and
        // Diagnostics gets the parameter's null default.
        var parsed = JsonSerializer.Deserialize(
            """{"protocolVersion":1,"sequence":7,"quality":0,"apps":[]}""",
            LiveUsageJsonContext.Default.LiveUsageSnapshot);

        Assert.NotNull(parsed);
        Assert.Equal(7, parsed!.Sequence);
        Assert.Null(parsed.Diagnostics);
    }
}
