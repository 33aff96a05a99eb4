namespace DataUsageMonitor.Core;

/// <summary>
/// Summarizes the persisted monitoring data behind the service-backed database.
/// </summary>
/// <param name="SchemaVersion">The schema version stored in the database.</param>
/// <param name="LastPersistedAtUtc">The last flush timestamp, if any.</param>
/// <param name="FileSizeBytes">The current database file size.</param>
public record DatabaseDiagnostics(
    int SchemaVersion,
    DateTimeOffset? LastPersistedAtUtc,
    long FileSizeBytes);

/// <summary>
/// Represents aggregate bytes in and out for a particular period.
/// </summary>
/// <param name="BytesIn">Total downloaded bytes.</param>
/// <param name="BytesOut">Total uploaded bytes.</param>
public record UsageTotals(long BytesIn, long BytesOut);


/// <summary>
/// Represents the current cumulative usage for a tracked application from the collector.
/// </summary>
public record LiveAppUsage(
    long AppId,
    string AppName,
    long BytesIn,
    long BytesOut,
    string? IdentityKey = null);

/// <summary>
/// Represents a selected network adapter for live collection.
/// </summary>
public record LiveAdapterInfo(string InterfaceKey, string Name, string Description);

/// <summary>
/// Groups the adapters selected by the collector and its most recent resource sample.
/// </summary>
public record LiveCollectorDiagnostics(
    IReadOnlyList<LiveAdapterInfo> SelectedAdapters,
    AdapterSelectionMode AdapterSelectionMode,
    double? CpuPercent,
    long? WorkingSetBytes);
