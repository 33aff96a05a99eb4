/*
 * Builds a sample live usage snapshot and prints its serialized form and whether a rate can be
 * calculated, then normalizes a time window to whole UTC minutes and prints the configured display
 * name, pipe name and database path.
 */
using DataUsageMonitor.Core;

// The per-app byte counts (3,072 + 1,024 and 768 + 256) add up to the 4,096 and 1,024 totals
// passed above.
var snapshot = new LiveUsageSnapshot(
    IpcProtocol.CurrentVersion,
    1,
    DateTimeOffset.UtcNow,
    1.0,
    4_096,
    1_024,
    4_096,
    1_024,
    0,
    0,
    0,
    0,
    UsageQualityFlags.None,
    [
        new LiveAppUsage(42, "chrome.exe", 3_072, 768),
        new LiveAppUsage(7, "svchost.exe", 1_024, 256, "svc:Dnscache"),
    ],
    new LiveCollectorDiagnostics(
        [new LiveAdapterInfo("1/1/abc", "Ethernet", "Ethernet")],
        AdapterSelectionMode.Adapters,
        0.5,
        32_768_000));

Console.WriteLine(IpcProtocol.SerializeSnapshot(snapshot));
Console.WriteLine($"Can calculate rate: {snapshot.CanCalculateRate}");

// At the +02:00 offset, 10:00:20 to 10:05:50 becomes 08:00:00Z to 08:05:00Z.
var window = new UsageWindow(
    new DateTimeOffset(2025, 1, 1, 10, 0, 20, TimeSpan.FromHours(2)),
    new DateTimeOffset(2025, 1, 1, 10, 5, 50, TimeSpan.FromHours(2))).NormalizeToMinutes();
// The "O" format writes round-trip ISO 8601 text, including the offset.
Console.WriteLine($"Window: {window.StartUtc:O} to {window.EndUtc:O}");

Console.WriteLine(AppConfig.AppDisplayName);
Console.WriteLine(AppConfig.LivePipeName);
Console.WriteLine(AppConfig.DatabasePath);
