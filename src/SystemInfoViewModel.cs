/*
 * Reads memory hardware data from a sensor source into plain fields through Reset, which the
 * constructor runs and which can be called again to refresh. Reset locates the "Memory" component,
 * takes the vendor id, timings, channel counts and frequency from two named sections, picks a
 * temperature sensor from the sensor list, and builds one module entry per child component through
 * the model factory. Most getters return those cached fields; GetSections, GetTemperature and
 * GetPhysicalMemoryMiB read through to an object at each call.
 */
using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;

/// <summary>
/// Snapshot of the memory hardware data: vendor id, the timings text, timing values, the frequency, a
/// temperature sensor and its child modules. All values are read in Reset.
/// </summary>
public sealed class SystemInfoViewModel : IBenchmarkCounters
{
    /// <summary>
    /// Source of both the hardware tree and the sensor list; Reset queries it, while the getters
    /// never touch it.
    /// </summary>
    private readonly ISensorSource _hwInfoManager;
    /// <summary>
    /// Used only to turn each child component into a module entry during Reset.
    /// </summary>
    private readonly ModelFactory _modelFactory;
    /// <summary>
    /// Replaced on every Reset with the first matching sensor, or null when none matches.
    /// </summary>
    private ISensorItem _gpuTemperature;
    /// <summary>
    /// Set at the start of every Reset; all section, timing and module reads go through it.
    /// </summary>
    private HardwareComponent _component;
    private List<IMemoryModuleInfo> _items;
    /// <summary>
    /// -1 when the vendor section has no VendorId property; if the section itself is missing, the
    /// value from an earlier Reset (0 at first) stays.
    /// </summary>
    private int _vendorId;
    /// <summary>
    /// Raw timings text as read; null is parsed as an empty string, which yields one empty part, so
    /// none of the four leading timings change.
    /// </summary>
    private string _timings;
    private int _tCl;
    private int _tRcd;
    private int _tRp;
    private int _tRas;
    private int _tRdRdSc;
    private int _tRdRdScl;
    private int _tRdRdScDlr;
    private int _tRdRdSd;
    private int _tRdRdDd;
    private int _tWrWrSc;
    private int _tWrWrScl;
    private int _tWrWrScDlr;
    private int _tWrWrSd;
    private int _tWrWrDd;
    private int _tRdWrScL;
    private int _tRdWrScDlr;
    private int _tRdWr;
    private int _tRdWrSd;
    private int _tRdWrDd;
    private int _tWrRd;
    private int _tWrRdScL;
    private int _tWrRdScDlr;
    private int _tWrRdSd;
    private int _tWrRdDd;
    private int _tRrd;
    private int _tRtp;
    private int _tWtp;
    private int _tWr;
    private int _tRc;
    private int _tRfc;
    private int _tFaw;
    private int _commandRate;
    private int _memoryChannelsSupported;
    private int _memoryChannelsActive;
    /// <summary>
    /// Changes only when the PCI entry in Reset has text; stays 0 if it never does.
    /// </summary>
    private float _frequency;

    /// <summary>
    /// Reset runs inside the constructor, so a failure there, such as no "Memory" component or a
    /// non-numeric vendor id, makes construction throw.
    /// </summary>
    public SystemInfoViewModel(ISensorSource hwInfoManager, ModelFactory modelFactory)
    {
        _hwInfoManager = hwInfoManager;
        _modelFactory = modelFactory;
        Reset();
    }

    public HardwareComponent GetComponent()
    {
        return _component;
    }

    private void SetComponent(HardwareComponent value)
    {
        _component = value;
    }

    public List<HwInfoComponentSection> GetSections()
    {
        // Asks the cached component for its sections at each call instead of keeping a copy.
        return GetComponent().GetSections();
    }

    public List<IMemoryModuleInfo> GetItems()
    {
        // Returns the list built by the latest Reset; a list obtained earlier is not updated,
        // because Reset swaps in a new list.
        return _items;
    }

    private void SetItems(List<IMemoryModuleInfo> value)
    {
        _items = value;
    }

    public int GetVendorId()
    {
        return _vendorId;
    }

    private void SetVendorId(int value)
    {
        _vendorId = value;
    }

    public string GetTimings()
    {
        return _timings;
    }

    private void SetTimings(string value)
    {
        _timings = value;
    }

    public int GetTCl()
    {
        return _tCl;
    }

    private void SetTCl(int value)
    {
        _tCl = value;
    }

    public int GetTRcd()
    {
        return _tRcd;
    }

    private void SetTRcd(int value)
    {
        _tRcd = value;
    }

    public int GetTRp()
    {
        return _tRp;
    }

    private void SetTRp(int value)
    {
        _tRp = value;
    }

    public int GetTRas()
    {
        return _tRas;
    }

    private void SetTRas(int value)
    {
        _tRas = value;
    }

    public int GetTRdRdSc()
    {
        return _tRdRdSc;
    }

    private void SetTRdRdSc(int value)
    {
        _tRdRdSc = value;
    }

    public int GetTRdRdScl()
    {
        return _tRdRdScl;
    }

    private void SetTRdRdScl(int value)
    {
        _tRdRdScl = value;
    }

    public int GetTRdRdScDlr()
    {
        return _tRdRdScDlr;
    }

    private void SetTRdRdScDlr(int value)
    {
        _tRdRdScDlr = value;
    }

    public int GetTRdRdSd()
    {
        return _tRdRdSd;
    }

    private void SetTRdRdSd(int value)
    {
        _tRdRdSd = value;
    }

    public int GetTRdRdDd()
    {
        return _tRdRdDd;
    }

    private void SetTRdRdDd(int value)
    {
        _tRdRdDd = value;
    }

    public int GetTWrWrSc()
    {
        return _tWrWrSc;
    }

    private void SetTWrWrSc(int value)
    {
        _tWrWrSc = value;
    }

    public int GetTWrWrScl()
    {
        return _tWrWrScl;
    }

    private void SetTWrWrScl(int value)
    {
        _tWrWrScl = value;
    }

    public int GetTWrWrScDlr()
    {
        return _tWrWrScDlr;
    }

    private void SetTWrWrScDlr(int value)
    {
        _tWrWrScDlr = value;
    }

    public int GetTWrWrSd()
    {
        return _tWrWrSd;
    }

    private void SetTWrWrSd(int value)
    {
        _tWrWrSd = value;
    }

    public int GetTWrWrDd()
    {
        return _tWrWrDd;
    }

    private void SetTWrWrDd(int value)
    {
        _tWrWrDd = value;
    }

    public int GetTRdWrScL()
    {
        return _tRdWrScL;
    }

    /// <summary>
    /// This setter and the ones through SetTRrd are public, unlike the other timing setters, so
    /// outside code can change these values; the next Reset overwrites them whenever the timings
    /// section is found.
    /// </summary>
    public void SetTRdWrScL(int value)
    {
        _tRdWrScL = value;
    }

    public int GetTRdWrScDlr()
    {
        return _tRdWrScDlr;
    }

    public void SetTRdWrScDlr(int value)
    {
        _tRdWrScDlr = value;
    }

    public int GetTRdWr()
    {
        return _tRdWr;
    }

    public void SetTRdWr(int value)
    {
        _tRdWr = value;
    }

    public int GetTRdWrSd()
    {
        return _tRdWrSd;
    }

    public void SetTRdWrSd(int value)
    {
        _tRdWrSd = value;
    }

    public int GetTRdWrDd()
    {
        return _tRdWrDd;
    }

    public void SetTRdWrDd(int value)
    {
        _tRdWrDd = value;
    }

    public int GetTWrRd()
    {
        return _tWrRd;
    }

    public void SetTWrRd(int value)
    {
        _tWrRd = value;
    }

    public int GetTWrRdScL()
    {
        return _tWrRdScL;
    }

    public void SetTWrRdScL(int value)
    {
        _tWrRdScL = value;
    }

    public int GetTWrRdScDlr()
    {
        return _tWrRdScDlr;
    }

    public void SetTWrRdScDlr(int value)
    {
        _tWrRdScDlr = value;
    }

    public int GetTWrRdSd()
    {
        return _tWrRdSd;
    }

    public void SetTWrRdSd(int value)
    {
        _tWrRdSd = value;
    }

    public int GetTWrRdDd()
    {
        return _tWrRdDd;
    }

    public void SetTWrRdDd(int value)
    {
        _tWrRdDd = value;
    }

    public int GetTRrd()
    {
        return _tRrd;
    }

    public void SetTRrd(int value)
    {
        _tRrd = value;
    }

    public int GetTRtp()
    {
        return _tRtp;
    }

    private void SetTRtp(int value)
    {
        _tRtp = value;
    }

    public int GetTWtp()
    {
        return _tWtp;
    }

    private void SetTWtp(int value)
    {
        _tWtp = value;
    }

    public int GetTWr()
    {
        return _tWr;
    }

    private void SetTWr(int value)
    {
        _tWr = value;
    }

    public int GetTRc()
    {
        return _tRc;
    }

    private void SetTRc(int value)
    {
        _tRc = value;
    }

    public int GetTRfc()
    {
        return _tRfc;
    }

    private void SetTRfc(int value)
    {
        _tRfc = value;
    }

    public int GetTFaw()
    {
        return _tFaw;
    }

    private void SetTFaw(int value)
    {
        _tFaw = value;
    }

    public int GetCommandRate()
    {
        return _commandRate;
    }

    private void SetCommandRate(int value)
    {
        _commandRate = value;
    }

    public int GetMemoryChannelsSupported()
    {
        return _memoryChannelsSupported;
    }

    private void SetMemoryChannelsSupported(int value)
    {
        _memoryChannelsSupported = value;
    }

    public int GetMemoryChannelsActive()
    {
        return _memoryChannelsActive;
    }

    private void SetMemoryChannelsActive(int value)
    {
        _memoryChannelsActive = value;
    }

    public double GetTemperature()
    {
        // Reads the cached sensor's Value on each call; -1 means Reset found no sensor matching
        // the GPU temperature name.
        return _gpuTemperature?.Value ?? -1d;
    }

    public double GetPhysicalMemoryMiB()
    {
        // Total bytes divided by 1048576 (1024 * 1024) gives MiB as a double, e.g. 17179869184
        // bytes gives 16384; a new ComputerInfo is created per call.
        return new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1048576d;
    }

    /// <summary>
    /// Filled by Reset from the first module's type only when that type is non-empty; otherwise an
    /// earlier value, or one set from outside, stays.
    /// </summary>
    public string Type { get; set; }

    public float GetFrequency()
    {
        return _frequency;
    }

    private void SetFrequency(float value)
    {
        _frequency = value;
    }

    /// <summary>
    /// Can be called again to refresh: the component, module list and temperature sensor are
    /// replaced each time, but vendor id, timings, channel counts and frequency change only when
    /// their section or entry is present, so missing data leaves earlier readings in place.
    /// </summary>
    public void Reset()
    {
        // Takes the first "Memory" match; an empty result throws here, and everything below
        // depends on this component.
        SetComponent(_hwInfoManager.GetHardwareInfo().FindByName("Memory")[0]);

        // The vendor section is found by its resolved name; the first section with that name wins.
        var vendorSection = GetComponent().GetSections().FirstOrDefault(o => o.Name == StringResolver.ResolveString(-406598800));
        if (vendorSection != null)
        {
            var propertyStringValueFromEntry = vendorSection.GetPropertyStringValueFromType("VendorId");
            if (propertyStringValueFromEntry == null)
            {
                SetVendorId(-1);
            }
            else
            {
                // int.Parse throws on non-numeric text, which aborts the rest of Reset and leaves
                // the later values unrefreshed.
                SetVendorId(int.Parse(propertyStringValueFromEntry));
            }
        }

        // Timings, channel counts and frequency all come from this one section; without it none of
        // them change.
        var hwInfoComponentSection = GetComponent().GetSections().FirstOrDefault(o => o.Name == StringResolver.ResolveString(-406594139));
        if (hwInfoComponentSection != null)
        {
            SetTimings(hwInfoComponentSection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406594303)));
            // The timings text is split on '-', and up to four leading numeric parts become tCL, tRCD, tRP
            // and tRAS. Example: "16-18-18-38" gives 16, 18, 18, 38.
            var parts = (GetTimings() ?? string.Empty).Split('-');

            int first;
            // A part that is not numeric is skipped, so that timing keeps its previous value
            // instead of being reset to zero.
            if (parts.Length != 0 && int.TryParse(parts[0], out first))
            {
                SetTCl(first);
            }

            int second;
            if (parts.Length > 1 && int.TryParse(parts[1], out second))
            {
                SetTRcd(second);
            }

            int third;
            if (parts.Length > 2 && int.TryParse(parts[2], out third))
            {
                SetTRp(third);
            }

            int fourth;
            if (parts.Length > 3 && int.TryParse(parts[3], out fourth))
            {
                SetTRas(fourth);
            }

            // Unlike the four values parsed above, these are assigned whatever the lookup returns,
            // with no skip for a missing entry.
            SetTRdRdSc(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594249)));
            SetTRdRdScl(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594236)));
            SetTRdRdScDlr(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594214)));
            SetTRdRdSd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594178)));
            SetTRdRdDd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593905)));
            SetTWrWrSc(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593892)));
            SetTWrWrScl(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593875)));
            SetTWrWrScDlr(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593853)));
            SetTWrWrSd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593817)));
            SetTWrWrDd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593804)));
            SetTRdWrScL(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594043)));
            SetTRdWrScDlr(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594021)));
            SetTRdWr(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593985)));
            SetTRdWrSd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593983)));
            SetTRdWrDd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593954)));
            SetTWrRd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593937)));
            SetTWrRdScL(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593935)));
            SetTWrRdScDlr(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593641)));
            SetTWrRdSd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593621)));
            SetTWrRdDd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593608)));
            SetTRrd(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593591)));
            SetTRtp(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593574)));
            SetTWtp(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593553)));
            SetTWr(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593552)));
            SetTRc(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593788)));
            SetTRfc(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593784)));
            SetTFaw(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593763)));
            SetCommandRate(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593746)));
            // Channel counts use the property lookup rather than the timing lookup used above.
            SetMemoryChannelsSupported(hwInfoComponentSection.GetPropertyIntValueFromEntry(StringResolver.ResolveString(-406593731)));
            SetMemoryChannelsActive(hwInfoComponentSection.GetPropertyIntValueFromEntry(StringResolver.ResolveString(-406593699)));

            var pcieEntry = hwInfoComponentSection.GetPropertyStringValueFromEntry("System/PCI Bus#/Dev#/Func#/Vend#/Dev#");
            // Frequency is only updated when the entry has text, so otherwise it keeps its earlier
            // value.
            if (!string.IsNullOrEmpty(pcieEntry))
            {
                // The entry text goes to ValueRange, and its first value becomes the frequency.
                var valueRange = new ValueRange(pcieEntry);
                SetFrequency(valueRange.GetFirstValue());
            }
        }

        var enumerable = _hwInfoManager.GetSensors();
        // First sensor of class Other whose name, upper-cased with the invariant culture, equals
        // the given text, so letter case in the sensor name does not matter; null when none
        // matches.
        _gpuTemperature = enumerable.FirstOrDefault(o => o.SensorClass == SensorClass.Other && o.Name.ToUpperInvariant() == "GPU TEMPERATURE (SENSOR)");

        // A fresh list each time, so modules from an earlier Reset are not carried over.
        SetItems(new List<IMemoryModuleInfo>());
        foreach (var child in GetComponent().GetChildren())
        {
            // One module entry per child component, in the order GetChildren returns them.
            GetItems().Add(_modelFactory.CreateOutputSink(child));
        }

        // Only the first module's type is used, and only when it is non-empty; with no modules
        // Type is left unchanged.
        if (GetItems().Count > 0 && !string.IsNullOrEmpty(GetItems()[0].Type))
        {
            var type = GetItems()[0].Type;
            // When the type both starts with the first resolved text and ends with the second,
            // every occurrence of the second text is removed, not just the trailing one, and
            // surrounding spaces are trimmed.
            if (type.StartsWith(StringResolver.ResolveString(-406595435)) && type.EndsWith(StringResolver.ResolveString(-406601459)))
            {
                type = type.Replace(StringResolver.ResolveString(-406601459), string.Empty).Trim();
            }

            Type = type;
        }
    }
}
