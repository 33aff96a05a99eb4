using System;
using System.IO;

namespace DataUsageMonitor.Core;

public static class AppConfig
{
    public const int DatabaseSchemaVersion = 2;
    public const string ProductName = "Data Usage Monitor";
    public const string DeveloperName = "Jordan Reyes";
    public const string WebsiteUrl = "https://metering-app.example";
    public const string SupportEmail = "support@metering-app.example";
    public const string PrivacyPolicyUrl = "https://metering-app.example/privacy";
    public const string TermsOfUseUrl = "https://metering-app.example/terms";
    public const string WindowsUpdateBaseUrl = "https://updates.metering-app.example/windows-x64";
    public const string WindowsUpdateAppCastUrl = "https://updates.metering-app.example/windows-x64/appcast.xml";
    public const string WindowsUpdateOrigin = "https://updates.metering-app.example";
    private const string MutexGuid = "D4A5B3C2-1E8F-4A7D-9C6B-5F8E3A2B1C0D";

    public static string AppDisplayName => $"{ProductName}{AppEnvironment.DisplayLabel}";
    public static string AppShortName => $"DataUsageMonitor{AppEnvironment.Suffix}";
    public const string AppPublisher = "Jordan Reyes";

    private static string StorageDirectoryName => $"{ProductName}{AppEnvironment.Suffix}";
    private static string DatabaseFileName => $"data-usage-monitor{AppEnvironment.Suffix.ToLowerInvariant()}.db";

    public static string DataDirectory =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StorageDirectoryName);

    public static string DatabasePath => Path.Combine(DataDirectory, DatabaseFileName);

    public static string UserDataDirectory =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StorageDirectoryName);

    public static string UiSettingsPath => Path.Combine(UserDataDirectory, "ui-settings.json");

    public static string UpdateDownloadDirectory => Path.Combine(UserDataDirectory, "updates");

    public static string LogPath => Path.Combine(DataDirectory, "collector.log");

    public static string ServiceName => $"{AppShortName}Collector";

    public static string EtwSessionName => $"{AppShortName}-Kernel";

    public static string LivePipeName => $"{AppShortName}-LiveUsage-v1";

    public static string UiMutexName => $@"Local\{{{MutexGuid}}}_{AppShortName}_UI";

    public static string UiShutdownEventName => $"{UiMutexName}.ShutdownForUpdate";
}

public static class AppEnvironment
{
    public static bool IsDevelopment => Current == AppEnv.Development;

    public static bool IsProduction => Current == AppEnv.Production;

    public static string Suffix => IsDevelopment ? "-Dev" : string.Empty;

    public static string DisplayLabel => IsDevelopment ? " (Dev)" : string.Empty;

#if DEV
    public static AppEnv Current { get; } = AppEnv.Development;
#else
    public static AppEnv Current { get; } = AppEnv.Production;
#endif
}

public enum AppEnv
{
    Development,
    Production,
}
