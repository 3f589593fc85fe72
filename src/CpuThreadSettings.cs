/*
 * Holds the per-thread CPU test options: which cores are active, whether active cores cycle or
 * swap, and how often. Each interval is stored as a number plus a time unit. The two public
 * getters turn that pair into milliseconds through one shared switch. Defaults are set in the
 * constructor, so a fresh object starts with both modes disabled, a swap interval of 5 seconds and
 * a cycle interval of 3 seconds.
 */
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using Newtonsoft.Json;
using System.Collections.Generic;

public sealed class CpuThreadSettings
{
    public CpuThreadSettings()
    {
        CoreActive = new List<int>();
        CycleActiveCore = CpuLandaraAdvancedThreadSettingsCycle.Disabled;
        SwapActiveCore = CpuLandaraAdvancedThreadSettingsSwap.Disabled;
        SwapActiveCoreInterval = 5;
        CycleActiveCoreInterval = 3;
        CycleActiveCoreIntervalUnit = CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds;
        SwapActiveCoreIntervalUnit = CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds;
    }

    public CpuLandaraAdvancedThreadSettingsThreads ThreadSettingsThreads { get; set; }

    public CpuLandaraAdvancedThreadSettingsCycle CycleActiveCore { get; set; }

    public CpuLandaraAdvancedThreadSettingsSwap SwapActiveCore { get; set; }

    public int CycleActiveCoreInterval { get; set; }

    public CpuLandaraAdvancedThreadSettingsTimeUnit CycleActiveCoreIntervalUnit { get; set; }

    public int SwapActiveCoreInterval { get; set; }

    public CpuLandaraAdvancedThreadSettingsTimeUnit SwapActiveCoreIntervalUnit { get; set; }

    /// <summary>
    /// Replace makes Json.NET assign a new list from the JSON instead of appending to the empty
    /// list the constructor creates, so loaded core indices are not added on top of existing ones.
    /// </summary>
    [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
    public List<int> CoreActive { get; set; }

    public int GetCycleIntervalMilliseconds()
    {
        return AdjustInterval(this.CycleActiveCoreInterval, this.CycleActiveCoreIntervalUnit);
    }

    public int GetSwapIntervalMilliseconds()
    {
        return AdjustInterval(this.SwapActiveCoreInterval, this.SwapActiveCoreIntervalUnit);
    }

    /// <summary>
    /// Scales the interval by its unit: 3 with Seconds gives 3000, and 2 with Minutes gives 120000.
    /// An enum value outside the four handled cases throws.
    /// </summary>
    private static int AdjustInterval(int interval, CpuLandaraAdvancedThreadSettingsTimeUnit unit)
    {
        switch (unit)
        {
            case CpuLandaraAdvancedThreadSettingsTimeUnit.Milliseconds:
                return interval;
            case CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds:
                return interval * 1000;
            case CpuLandaraAdvancedThreadSettingsTimeUnit.Minutes:
                return interval * 60 * 1000;
            case CpuLandaraAdvancedThreadSettingsTimeUnit.Hours:
                return interval * 60 * 60 * 1000;
            default:
                throw new System.ArgumentOutOfRangeException();
        }
    }
}
