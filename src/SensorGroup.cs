/*
 * Builds a CPU summary from a hardware information source: core, thread and logic counts,
 * instruction set flags, and one ICpuInfo for each child of the computer information component.
 * Refresh, which the constructor also runs, reads everything once into fields. The getters return
 * those fields unchanged until the next Refresh. Live readings such as temperature and power come
 * from the first child only.
 */
using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class SensorGroup : ISystemInfoProvider
{
    private readonly ISensorSource hardwareInfoFactory;
    private readonly ModelFactory osSpecificSensorsViewModelFactory;

    private HardwareComponent selectedComponent;
    private string name;
    private int cpuCoreCount;
    private int cpuThreadCount;
    private int cpuLogicCount;
    private bool hasHyperThreading;
    private bool hasDifferentGpuVendor;
    private bool hasAvx;
    private bool hasAvx2;
    private bool hasAvx512;
    private bool hasCoreAndThreadInfo;
    private List<ICpuInfo> monitoringDataInfoViews;

    public SensorGroup(
        ISensorSource hardwareInfoFactory,
        ModelFactory osSpecificSensorsViewModelFactory)
    {
        this.hardwareInfoFactory = hardwareInfoFactory;
        this.osSpecificSensorsViewModelFactory = osSpecificSensorsViewModelFactory;

        Refresh();
    }

    public string Name
    {
        get => name;
        private set => name = value;
    }

    /// <summary>
    /// Returns the parsed Core Count entry. GetCoreCount below returns Thread Count, and
    /// GetThreadCount returns Logic Count.
    /// </summary>
    public int GetSensorCount()
    {
        return cpuCoreCount;
    }

    public int GetCoreCount()
    {
        return cpuThreadCount;
    }

    public int GetThreadCount()
    {
        return cpuLogicCount;
    }

    /// <summary>
    /// Each of these flags is true when any child reports it: hyper-threading for IsCpuSupported,
    /// SSE for IsGpuSupported and AVX for IsMemorySupported.
    /// </summary>
    public bool IsCpuSupported()
    {
        return hasHyperThreading;
    }

    public bool IsGpuSupported()
    {
        return hasDifferentGpuVendor;
    }

    public bool IsMemorySupported()
    {
        return hasAvx;
    }

    public bool SupportsAvx2()
    {
        return hasAvx2;
    }

    public bool SupportsAvx512()
    {
        return hasAvx512;
    }

    public bool IsAvailable()
    {
        return hasCoreAndThreadInfo;
    }

    public float GetTemperature()
    {
        // Each reading returns -1 when there is no child, and otherwise the first child's value
        // only.
        if (monitoringDataInfoViews.Count <= 0)
        {
            return -1f;
        }

        return monitoringDataInfoViews.First().GetTemperature();
    }

    public float GetVoltage()
    {
        if (monitoringDataInfoViews.Count <= 0)
        {
            return -1f;
        }

        return monitoringDataInfoViews.First().GetVoltage();
    }

    public float GetPower()
    {
        if (monitoringDataInfoViews.Count <= 0)
        {
            return -1f;
        }

        return monitoringDataInfoViews.First().GetPower();
    }

    public float GetFrequency()
    {
        if (monitoringDataInfoViews.Count <= 0)
        {
            return -1f;
        }

        return monitoringDataInfoViews.First().GetFrequency();
    }

    public float GetUsage()
    {
        if (monitoringDataInfoViews.Count <= 0)
        {
            return -1f;
        }

        return monitoringDataInfoViews.First().GetUsage();
    }

    public List<ICpuInfo> GetCpus()
    {
        // Returns the list itself. Refresh replaces it with a new list, so a caller holding the
        // old list does not see later changes.
        return monitoringDataInfoViews;
    }

    public void Refresh()
    {
        // Uses the first component named computerinformation. Indexing throws if the source
        // returns none.
        selectedComponent = hardwareInfoFactory.GetHardwareInfo().FindByName("computerinformation")[0];

        HwInfoComponentSection hardwareInfoComponentSection = selectedComponent.GetSections().FirstOrDefault(a => a.Name == "CPU Core / Thread");
        // When the section is absent, the three counts keep their previous values, which are 0
        // after construction.
        if (hardwareInfoComponentSection != null)
        {
            string coreCountString = hardwareInfoComponentSection.Properties.Find(a => a.Entry == "Core Count").Description;
            // Find yields null when an entry is missing, and int.Parse throws on non-numeric text.
            // Each of the three entries must therefore be present and numeric.
            cpuCoreCount = int.Parse(coreCountString);

            string threadCountString = hardwareInfoComponentSection.Properties.Find(a => a.Entry == "Thread Count").Description;
            cpuThreadCount = int.Parse(threadCountString);

            string logicCountString = hardwareInfoComponentSection.Properties.Find(a => a.Entry == "Logic Count").Description;
            cpuLogicCount = int.Parse(logicCountString);

            // Compares Logic Count with Thread Count, because GetThreadCount and GetCoreCount
            // return those fields. Thread Count 8 with Logic Count 16 gives true; equal values
            // give false.
            hasCoreAndThreadInfo = GetThreadCount() != GetCoreCount();
        }

        monitoringDataInfoViews = new List<ICpuInfo>();

        for (int index = 0; index < selectedComponent.GetChildren().Count; index++)
        {
            monitoringDataInfoViews.Add(osSpecificSensorsViewModelFactory.CreateTestRunner(selectedComponent.GetChildren()[index], index));
        }

        if (monitoringDataInfoViews.Count > 0)
        {
            // With no children, Name keeps its previous value, which is null on first load.
            Name = monitoringDataInfoViews.First().Name;
        }

        hasHyperThreading = monitoringDataInfoViews.Exists(a => a.HasHyperThreading());
        hasDifferentGpuVendor = monitoringDataInfoViews.Exists(a => a.HasSse());
        hasAvx = monitoringDataInfoViews.Exists(a => a.HasAvx());
        // AVX flags are checked on the raw children, ignoring case. AVX2 needs an exact flag,
        // while AVX-512 accepts any flag starting with AVX512 or AVX-512, such as avx512f.
        hasAvx2 = selectedComponent.GetChildren().Exists(a => a.Flags.Any(flag => flag.ToUpperInvariant() == "AVX2"));
        hasAvx512 = selectedComponent.GetChildren().Exists(a => a.Flags.Any(flag => flag.ToUpperInvariant().StartsWith("AVX512") || flag.ToUpperInvariant().StartsWith("AVX-512")));
    }
}
