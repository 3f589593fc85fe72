/*
 * Keeps a per-machine GUID in the local machine registry, reusing it only while the stored machine
 * name and model still match the current ones, and fills in a chassis type from the hardware info
 * tree. The constructor runs GenerateSystemInfo and then GenerateSystemId, so both happen on
 * construction. Shutdown reloads and refreshes the injected providers and runs the chassis lookup
 * again, but it keeps the current id. The providers are only stored and handed out through the Get
 * methods. Every registry read and write swallows its exceptions, so a failed write still leaves
 * the id held in memory.
 */
using System;
using System.Linq;

public sealed class HardwareIdentityManager : IRepositoryFactory
{
    private readonly ISensorSource _sensorSource;
    private Guid _id;
    private readonly ISystemInfoProvider _systemInfoProvider;
    private readonly IComponentProvider _scheduleRepository;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IBenchmarkCounters _licenseRepository;
    private readonly IItemsProvider _logRepository;
    private readonly ISensorMonitor _hardwareRepository;

    /// <summary>
    /// Registry path and the three value names under HKEY_LOCAL_MACHINE: the id itself, plus the
    /// name and model it was generated for.
    /// </summary>
    private readonly string _mainRegistryKeyLocalMachine = "Software\\Welrotix\\Psu";
    private readonly string _idKeyValue = "PsuHardwareMonitorSystemId";
    private readonly string _nameKeyValue = "PsuHardwareMonitorSystemId-Name";
    private readonly string _modelKeyValue = "PsuHardwareMonitorSystemId-Model";

    public HardwareIdentityManager(ISensorSource sensorSource, ISystemInfoProvider systemInfoProvider, IComponentProvider scheduleRepository, ISettingsRepository settingsRepository, IBenchmarkCounters licenseRepository, IItemsProvider logRepository, ISensorMonitor hardwareRepository)
    {
        _sensorSource = sensorSource;
        _systemInfoProvider = systemInfoProvider;
        _scheduleRepository = scheduleRepository;
        _settingsRepository = settingsRepository;
        _licenseRepository = licenseRepository;
        _logRepository = logRepository;
        _hardwareRepository = hardwareRepository;

        GenerateSystemInfo();
        GenerateSystemId();
    }

    public Guid GetSessionId() => _id;

    /// <summary>
    /// Every assignment also writes the id back to the registry, so even a reused id is rewritten
    /// on startup.
    /// </summary>
    private void SetId(Guid value)
    {
        _id = value;
        SaveToRegistry(_mainRegistryKeyLocalMachine, _idKeyValue, GetSessionId().ToString());
    }

    public ISystemInfoProvider GetSystemInfoProvider() => _systemInfoProvider;
    public IComponentProvider GetScheduleRepository() => _scheduleRepository;
    public ISettingsRepository GetSettingsRepository() => _settingsRepository;
    public IBenchmarkCounters GetLicenseRepository() => _licenseRepository;
    public IItemsProvider GetLogRepository() => _logRepository;
    public ISensorMonitor GetHardwareRepository() => _hardwareRepository;

    /// <summary>
    /// Reloads the sensor source and refreshes the providers before rebuilding system info, so the
    /// chassis lookup reads the refreshed tree; GenerateSystemInfo still returns at once if the
    /// license repository's Type is non-empty after Reset.
    /// </summary>
    public void Shutdown()
    {
        _sensorSource.Reload();

        GetSystemInfoProvider().Refresh();
        GetScheduleRepository().Refresh();
        GetLicenseRepository().Reset();
        GetSettingsRepository().LoadHardwareInfo();

        GenerateSystemInfo();
    }

    private void GenerateSystemId()
    {
        // A missing or malformed stored id becomes null through ParseGuid, and absent name or
        // model values come back as empty strings.
        var idFromRegistry = ParseGuid(GetIdFromRegistry(_mainRegistryKeyLocalMachine, _idKeyValue));
        var nameFromRegistry = GetIdFromRegistry(_mainRegistryKeyLocalMachine, _nameKeyValue);
        var modelFromRegistry = GetIdFromRegistry(_mainRegistryKeyLocalMachine, _modelKeyValue);

        if (!idFromRegistry.HasValue || string.IsNullOrEmpty(nameFromRegistry) || string.IsNullOrEmpty(modelFromRegistry))
        {
            GenerateIdAndSaveToRegistry();
            return;
        }

        // The comparison ignores case using the current culture, so a stored model "ABC" matches a
        // current "abc" and keeps the old id, while any real change in name or model produces a
        // new one.
        if (!string.Equals(nameFromRegistry, GetSystemInfoProvider().Name, StringComparison.CurrentCultureIgnoreCase)
            || !string.Equals(modelFromRegistry, GetSettingsRepository().Name, StringComparison.CurrentCultureIgnoreCase))
        {
            GenerateIdAndSaveToRegistry();
            return;
        }

        SetId(idFromRegistry.Value);
    }

    private void GenerateIdAndSaveToRegistry()
    {
        // The id is written before the name and model, and each write is a separate call that can
        // fail on its own.
        SetId(Guid.NewGuid());

        SaveToRegistry(_mainRegistryKeyLocalMachine, _nameKeyValue, GetSystemInfoProvider().Name);
        SaveToRegistry(_mainRegistryKeyLocalMachine, _modelKeyValue, GetSettingsRepository().Name);
    }

    private Guid? ParseGuid(string guidValue)
    {
        try
        {
            // An empty string, which GetIdFromRegistry returns for missing values, throws here and
            // becomes null.
            return Guid.Parse(guidValue);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Reads some registry directory, from main Machine registry
    /// </summary>
    /// <param name="registryPath">Path to registry directory e.g. "Software//Welrotix//LANDARA"</param>
    /// <param name="registryKey">Value key you want to read, e.g. "Id"</param>
    private string GetIdFromRegistry(string registryPath, string registryKey)
    {
        try
        {
            var value = string.Empty;

            // A missing subkey, a missing value and any exception all produce an empty string,
            // never null.
            var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath);

            if (key == null)
            {
                return value;
            }

            var preValue = key.GetValue(registryKey);

            if (preValue != null)
            {
                value = preValue.ToString();
            }

            return value;
        }
        catch 
        {
            return string.Empty; 
        }
    }

    private void SaveToRegistry(string path, string key, string value)
    {
        try
        {
            // CreateSubKey opens the key if it exists and creates it otherwise; exceptions, for
            // example from missing write access to HKEY_LOCAL_MACHINE, are swallowed without any
            // report.
            var savingKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(path);

            if (savingKey == null)
            {
                return;
            }

            savingKey.SetValue(key, value);
        }
        catch
        {
        }
    }

    private void GenerateSystemInfo()
    {
        // A Type that is already set is kept, so the tree is walked only while it is empty.
        if (!string.IsNullOrEmpty(GetLicenseRepository().Type))
        {
            return;
        }

        // Walks SYSTEM, then BIOS, then every child named CHASSIS RECOGNITION, all compared
        // upper-cased, and stops quietly if a level is missing.
        var osInfo = GetSettingsRepository().HwInfo.GetChildren().FirstOrDefault(i => i.GetText().ToUpperInvariant() == "SYSTEM");

        if (osInfo == null)
        {
            return;
        }

        var uefi = osInfo.GetChildren().FirstOrDefault(s => s.GetText().ToUpperInvariant() == "BIOS");

        if (uefi == null)
        {
            return;
        }

        var type = uefi.GetChildren().Where(s => s.GetText().ToUpperInvariant() == "CHASSIS RECOGNITION").ToList();

        foreach (var propType in type)
        {
            var prop = propType.Properties.FirstOrDefault(a => a.Entry.ToUpperInvariant() == "DESCRIPTION");

            if (prop == null)
            {
                continue;
            }

            // Entries reading "NONE" are skipped; every other match overwrites Type, so with two
            // nodes describing "Desktop" and then "Notebook" the result is "Notebook".
            if (prop.Description.ToUpperInvariant() == "NONE")
            {
                continue;
            }

            GetLicenseRepository().Type = prop.Description;
        }
    }
}
