/*
 * Checks minute normalization of UsageWindow: ends are converted to UTC and their seconds dropped,
 * a window that collapses below a minute is rejected, and truncation floors times before 1970.
 */
using DataUsageMonitor.Core;

namespace DataUsageMonitor.Core.Tests;

public class UsageWindowTests
{
    [Fact]
    public void NormalizeToMinutes_GivesWholeUtcMinutes()
    {
        var window = new UsageWindow(
            new DateTimeOffset(2025, 1, 1, 10, 0, 20, TimeSpan.FromHours(2)),
            new DateTimeOffset(2025, 1, 1, 10, 5, 50, TimeSpan.FromHours(2)));

        var normalized = window.NormalizeToMinutes();

        // 10:00:20+02:00 is 08:00:20Z, which truncates to 08:00; 10:05:50+02:00 is 08:05:50Z,
        // which becomes 08:05.
        Assert.Equal(new DateTimeOffset(2025, 1, 1, 8, 0, 0, TimeSpan.Zero), normalized.StartUtc);
        Assert.Equal(new DateTimeOffset(2025, 1, 1, 8, 5, 0, TimeSpan.Zero), normalized.EndUtc);
        Assert.Equal(TimeSpan.Zero, normalized.StartUtc.Offset);
        Assert.Equal(TimeSpan.Zero, normalized.EndUtc.Offset);
    }

    [Fact]
    public void NormalizeToMinutes_RejectsWindowShorterThanAMinute()
    {
        var window = new UsageWindow(
            new DateTimeOffset(2025, 1, 1, 10, 0, 20, TimeSpan.Zero),
            new DateTimeOffset(2025, 1, 1, 10, 0, 50, TimeSpan.Zero));

        // Both ends truncate to 10:00, which leaves a zero-length window, so ArgumentException is
        // expected.
        Assert.Throws<ArgumentException>(() => window.NormalizeToMinutes());
    }

    [Fact]
    public void TruncateToMinute_FloorsTimesBefore1970()
    {
        // Thirty seconds before the epoch is a negative offset; flooring gives 23:59:00, while
        // rounding toward zero would give midnight on 1970-01-01.
        var truncated = UsageWindow.TruncateToMinute(new DateTimeOffset(1969, 12, 31, 23, 59, 30, TimeSpan.Zero));

        Assert.Equal(new DateTimeOffset(1969, 12, 31, 23, 59, 0, TimeSpan.Zero), truncated);
    }
}
