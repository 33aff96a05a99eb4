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


public enum AdapterSelectionMode
{
    Adapters,
}
