/*
 * Gathers processor information from the monitoring service's sensor tree into test options. These
 * are three numeric settings parsed from one section, a list of per-child descriptors built by the
 * sensor factory, and capability flags derived from those descriptors. The constructor runs Reset,
 * and calling Reset again rebuilds everything from the current tree. The float readings come live
 * from the first descriptor on every call and are -1 when there are no descriptors.
 */
using GarteVio;
using GarteVio.Models.SysInfo.HwInfo;
using System.Collections.Generic;
using System.Linq;

public sealed class HwInfoComponentViewModel : ITestOptions
{
    private readonly IMonitoringService _monitoringService;
    private readonly ISensorFactory _sensorFactory;

    private HwInfoTreeNode _hwInfo;

    private string _name;
    public string Name
    {
        get { return _name; }
        private set { _name = value; }
    }

    private int _timeoutSeconds;
    private int _threadCount;
    private int _iterationCount;
    private bool _verbose;
    private bool _autoStart;
    private bool _extendedMode;
    private bool _stopOnError;
    private List<ICpuInfo> _testDescriptors;


    public HwInfoComponentViewModel(IMonitoringService monitoringService, ISensorFactory sensorFactory)
    {
        _monitoringService = monitoringService;
        _sensorFactory = sensorFactory;

        Reset();
    }

    public void Reset()
    {
        // Indexes the first match without checking, so the tree must contain a node with that
        // name.
        _hwInfo = _monitoringService.GetSensorTree().FindNodesByName(ResourceStrings.GetString(1375906644))[0];

        HwInfoComponentSection section = _hwInfo.GetSections().FirstOrDefault(a => a.Name == ResourceStrings.GetString(1375906053));
        // When the section is missing, the three counts and the stop-on-error flag keep their
        // previous values, which are zero and false on the first Reset.
        if (section != null)
        {
            // Each entry is expected to exist, and int.Parse throws FormatException if a
            // description is not an integer.
            string f = section.Properties.Find(a => a.Entry == ResourceStrings.GetString(1375906106)).Description;
            SetTimeoutSeconds(int.Parse(f));

            string secondRam = section.Properties.Find(a => a.Entry == ResourceStrings.GetString(1375906120)).Description;
            SetThreadCount(int.Parse(secondRam));

            string thirdRam = section.Properties.Find(a => a.Entry == ResourceStrings.GetString(1375906155)).Description;
            SetIterationCount(int.Parse(thirdRam));

            // True when the two counts differ, e.g. iteration count 8 and thread count 16 give
            // true, while 8 and 8 give false.
            SetStopOnError(GetIterationCount() != GetThreadCount());
        }


        // A new list replaces the old one, so a list obtained earlier from GetTestDescriptors no
        // longer changes.
        SetTestDescriptors(new List<ICpuInfo>());
        for (int i = 0; i < _hwInfo.GetChildren().Count; i++)
        {
            // Passes each child's position as its index, so the descriptors keep the tree's child
            // order.
            GetTestDescriptors().Add(_sensorFactory.Create(_hwInfo.GetChildren()[i], i));
        }

        // With no children, Name keeps its previous value, which is null until a descriptor is
        // found.
        if (GetTestDescriptors().Count > 0)
        {
            Name = GetTestDescriptors().First().Name;
        }

        // Each flag is true if any descriptor reports the capability: virtualization sets verbose,
        // AVX sets auto start and AVX-512 sets extended mode.
        SetVerbose(GetTestDescriptors().Exists(a => a.HasVirtualization()));
        SetAutoStart(GetTestDescriptors().Exists(a => a.HasAvx()));
        SetExtendedMode(GetTestDescriptors().Exists(a => a.HasAvx512()));
    }

    public int GetTimeoutSeconds()
    {
        return _timeoutSeconds;
    }

    private void SetTimeoutSeconds(int value)
    {
        _timeoutSeconds = value;
    }

    public int GetThreadCount()
    {
        return _threadCount;
    }

    private void SetThreadCount(int value)
    {
        _threadCount = value;
    }

    public int GetIterationCount()
    {
        return _iterationCount;
    }

    private void SetIterationCount(int value)
    {
        _iterationCount = value;
    }

    public bool IsVerbose()
    {
        return _verbose;
    }

    private void SetVerbose(bool value)
    {
        _verbose = value;
    }

    public bool IsAutoStart()
    {
        return _autoStart;
    }

    private void SetAutoStart(bool value)
    {
        _autoStart = value;
    }

    public bool IsExtendedMode()
    {
        return _extendedMode;
    }

    private void SetExtendedMode(bool value)
    {
        _extendedMode = value;
    }

    public bool IsStopOnError()
    {
        return _stopOnError;
    }

    private void SetStopOnError(bool value)
    {
        _stopOnError = value;
    }

    public float GetTemperature()
    {
        if (GetTestDescriptors().Count <= 0)
        {
            return -1f;
        }

        return GetTestDescriptors().First().GetTemperature();
    }

    public float GetPower()
    {
        if (GetTestDescriptors().Count <= 0)
        {
            return -1f;
        }

        return GetTestDescriptors().First().GetPower();
    }

    public float GetWarningLevel()
    {
        if (GetTestDescriptors().Count <= 0)
        {
            return -1f;
        }

        // Returns the first descriptor's maximum clock, just as critical level and scale factor
        // return its voltage and load.
        return GetTestDescriptors().First().GetMaxClock();
    }

    public float GetCriticalLevel()
    {
        if (GetTestDescriptors().Count <= 0)
        {
            return -1f;
        }

        return GetTestDescriptors().First().GetVoltage();
    }

    public float GetScaleFactor()
    {
        if (GetTestDescriptors().Count <= 0)
        {
            return -1f;
        }

        return GetTestDescriptors().First().GetLoad();
    }

    public List<ICpuInfo> GetTestDescriptors()
    {
        return _testDescriptors;
    }

    private void SetTestDescriptors(List<ICpuInfo> value)
    {
        _testDescriptors = value;
    }
}
