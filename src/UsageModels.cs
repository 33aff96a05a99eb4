/*
 * Defines value types for usage data: combinable quality flags, a UTC window floored to whole
 * minutes, and records for per-app usage, timed points and window summaries.
 */
using System;

namespace DataUsageMonitor.Core;

/// <summary>
/// Values are powers of two, so several conditions can be combined in one field.
/// </summary>
[Flags]
public enum UsageQualityFlags
{
    None = 0,
    WarmingUp = 1,
    CounterReset = 2,
    AdapterChanged = 4,
}

public readonly record struct UsageWindow(DateTimeOffset StartUtc, DateTimeOffset EndUtc)
{
    public UsageWindow NormalizeToMinutes()
    {
        var start = TruncateToMinute(StartUtc.ToUniversalTime());
        var end = TruncateToMinute(EndUtc.ToUniversalTime());
        // Both ends are floored first, so a window inside one minute, such as 10:00:10 to
        // 10:00:50, becomes empty and is rejected.
        if (end <= start)
        {
            throw new ArgumentException("Usage window end must be after start.");
        }

        return new UsageWindow(start, end);
    }

    public static DateTimeOffset TruncateToMinute(DateTimeOffset value)
    {
        var seconds = value.ToUnixTimeSeconds();
        // Adding 60 before the second modulo keeps the remainder non-negative before 1970: -61 s
        // gives remainder 59 and floors to -120, not -60.
        return DateTimeOffset.FromUnixTimeSeconds(seconds - ((seconds % 60L) + 60L) % 60L);
    }
}

public record AppUsage(
    long AppId,
    string AppName,
    long BytesIn,
    long BytesOut,
    bool IsUnattributed = false,
    string? IdentityKey = null);

public record UsagePoint(DateTimeOffset Utc, long BytesIn, long BytesOut, UsageQualityFlags Quality = UsageQualityFlags.None);

public record UsageSummary(
    UsageWindow Window,
    long BytesIn,
    long BytesOut,
    long AttributedBytesIn,
    long AttributedBytesOut,
    long UnattributedBytesIn,
    long UnattributedBytesOut,
    long AttributionExcessBytesIn,
    long AttributionExcessBytesOut,
    UsageQualityFlags Quality,
    DateTimeOffset? MeasurementEpochUtc);
