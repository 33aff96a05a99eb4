/*
 * Pins the production names, pipe, mutex, shutdown event and database path, so an unintended
 * change to any of them fails this test.
 */
using DataUsageMonitor.Core;

namespace DataUsageMonitor.Core.Tests;

public class AppConfigTests
{
    [Fact]
    public void ProductionBuild_ComposesNamesAndPaths()
    {
        Assert.Equal("DataUsageMonitor", AppConfig.AppShortName);
        Assert.Equal("DataUsageMonitorCollector", AppConfig.ServiceName);
        Assert.Equal("DataUsageMonitor-LiveUsage-v1", AppConfig.LivePipeName);
        Assert.Equal(@"Local\{D4A5B3C2-1E8F-4A7D-9C6B-5F8E3A2B1C0D}_DataUsageMonitor_UI", AppConfig.UiMutexName);
        // The shutdown event name is derived from the mutex name, so changing the mutex also
        // renames the event.
        Assert.Equal(AppConfig.UiMutexName + ".ShutdownForUpdate", AppConfig.UiShutdownEventName);
        // Only the file name is fixed here; the directory is whatever DataDirectory resolves to.
        Assert.Equal(Path.Combine(AppConfig.DataDirectory, "data-usage-monitor.db"), AppConfig.DatabasePath);
    }
}
