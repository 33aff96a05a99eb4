/*
 * Defines the JSON message for live usage: a versioned snapshot of byte totals, quality flags and
 * per-app usage, with optional adapter and resource diagnostics. SerializeSnapshot turns a
 * snapshot into text through the source-generated LiveUsageJsonContext. That context uses web
 * defaults, so property names are camelCase, and a reader must use the same context or matching
 * settings.
 */
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DataUsageMonitor.Core;

public static class IpcProtocol
{
    public const int CurrentVersion = 1;

    public static string SerializeSnapshot(LiveUsageSnapshot snapshot) =>
        JsonSerializer.Serialize(snapshot, LiveUsageJsonContext.Default.LiveUsageSnapshot);
}

/// <summary>
/// Diagnostics defaults to null despite its non-nullable type, so code reading a snapshot must
/// check it before use.
/// </summary>
public sealed record LiveUsageSnapshot(
    int ProtocolVersion,
    long Sequence,
    DateTimeOffset CapturedAtUtc,
    double ElapsedSeconds,
    long BytesIn,
    long BytesOut,
    long EpochBytesIn,
    long EpochBytesOut,
    long UnattributedBytesIn,
    long UnattributedBytesOut,
    long AttributionExcessBytesIn,
    long AttributionExcessBytesOut,
    UsageQualityFlags Quality,
    IReadOnlyList<LiveAppUsage> Apps,
    LiveCollectorDiagnostics Diagnostics = null!)
{
    /// <summary>
    /// Returns false when any of the three flags is set, whatever else is set; None gives true, and
    /// WarmingUp combined with other flags gives false.
    /// </summary>
    public bool CanCalculateRate => !Quality.HasFlag(UsageQualityFlags.WarmingUp)
        && !Quality.HasFlag(UsageQualityFlags.CounterReset)
        && !Quality.HasFlag(UsageQualityFlags.AdapterChanged);
}

/// <summary>
/// Represents the current cumulative usage for a tracked application from the collector.
/// </summary>
public sealed record LiveAppUsage(
    long AppId,
    string AppName,
    long BytesIn,
    long BytesOut,
    string IdentityKey = null!)
{
    /// <summary>
    /// The initializer reads the constructor parameter of the same name. A null, empty or
    /// whitespace key is replaced by AppId as decimal text, so AppId 42 yields "42".
    /// </summary>
    public string IdentityKey { get; init; } =
        string.IsNullOrWhiteSpace(IdentityKey) ? AppId.ToString() : IdentityKey;
}

/// <summary>
/// Represents a selected network adapter for live collection.
/// </summary>
public sealed record LiveAdapterInfo(string InterfaceKey, string Name, string Description);

/// <summary>
/// Groups the adapters selected by the collector and its most recent resource sample.
/// </summary>
public sealed record LiveCollectorDiagnostics(
    IReadOnlyList<LiveAdapterInfo> SelectedAdapters,
    AdapterSelectionMode AdapterSelectionMode,
    double? CpuPercent,
    long? WorkingSetBytes);

[JsonSourceGenerationOptions(JsonSerializerDefaults.Web)]
[JsonSerializable(typeof(LiveUsageSnapshot))]
public sealed partial class LiveUsageJsonContext : JsonSerializerContext
{
}
