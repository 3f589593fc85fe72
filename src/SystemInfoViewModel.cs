using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;

/// <summary>
/// Snapshot of the memory hardware data: vendor id, a split label, timing values, a scale, a
/// temperature sensor and its child modules. All values are read in Reset.
/// </summary>
public sealed class SystemInfoViewModel : IBenchmarkCounters
{
    private readonly ISensorSource _hwInfoManager;
    private readonly ModelFactory _modelFactory;
    private ISensorItem _gpuTemperature;
    private HardwareComponent _component;
    private List<IMemoryModuleInfo> _items;
    private int _counter01;
    private string _label;
    private int _counter02;
    private int _counter03;
    private int _counter04;
    private int _counter05;
    private int _counter06;
    private int _counter07;
    private int _counter08;
    private int _counter09;
    private int _counter10;
    private int _counter11;
    private int _counter12;
    private int _counter13;
    private int _counter14;
    private int _counter15;
    private int _counter16;
    private int _counter17;
    private int _counter18;
    private int _counter19;
    private int _counter20;
    private int _counter21;
    private int _counter22;
    private int _counter23;
    private int _counter24;
    private int _counter25;
    private int _counter26;
    private int _counter27;
    private int _counter28;
    private int _counter29;
    private int _counter30;
    private int _counter31;
    private int _counter32;
    private int _counter33;
    private int _counter34;
    private int _counter35;
    private float _scale;

    public SystemInfoViewModel(ISensorSource hwInfoManager, ModelFactory modelFactory)
    {
        _hwInfoManager = hwInfoManager;
        _modelFactory = modelFactory;
        // Fills every value at construction; calling Reset again rereads everything.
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
        // Throws if Reset has not set a component.
        return GetComponent().GetSections();
    }

    public List<IMemoryModuleInfo> GetItems()
    {
        return _items;
    }

    private void SetItems(List<IMemoryModuleInfo> value)
    {
        _items = value;
    }

    public int GetCounter01()
    {
        return _counter01;
    }

    private void UpdateCounter01(int value)
    {
        _counter01 = value;
    }

    public string GetLabel()
    {
        return _label;
    }

    private void SetLabel(string value)
    {
        _label = value;
    }

    public int GetCounter02()
    {
        return _counter02;
    }

    private void UpdateCounter02(int value)
    {
        _counter02 = value;
    }

    public int GetCounter03()
    {
        return _counter03;
    }

    private void UpdateCounter03(int value)
    {
        _counter03 = value;
    }

    public int GetCounter04()
    {
        return _counter04;
    }

    private void UpdateCounter04(int value)
    {
        _counter04 = value;
    }

    public int GetCounter05()
    {
        return _counter05;
    }

    private void UpdateCounter05(int value)
    {
        _counter05 = value;
    }

    public int GetCounter06()
    {
        return _counter06;
    }

    private void UpdateCounter06(int value)
    {
        _counter06 = value;
    }

    public int GetCounter07()
    {
        return _counter07;
    }

    private void UpdateCounter07(int value)
    {
        _counter07 = value;
    }

    public int GetCounter08()
    {
        return _counter08;
    }

    private void UpdateCounter08(int value)
    {
        _counter08 = value;
    }

    public int GetCounter09()
    {
        return _counter09;
    }

    private void UpdateCounter09(int value)
    {
        _counter09 = value;
    }

    public int GetCounter10()
    {
        return _counter10;
    }

    private void UpdateCounter10(int value)
    {
        _counter10 = value;
    }

    public int GetCounter11()
    {
        return _counter11;
    }

    private void UpdateCounter11(int value)
    {
        _counter11 = value;
    }

    public int GetCounter12()
    {
        return _counter12;
    }

    private void UpdateCounter12(int value)
    {
        _counter12 = value;
    }

    public int GetCounter13()
    {
        return _counter13;
    }

    private void UpdateCounter13(int value)
    {
        _counter13 = value;
    }

    public int GetCounter14()
    {
        return _counter14;
    }

    private void UpdateCounter14(int value)
    {
        _counter14 = value;
    }

    public int GetCounter15()
    {
        return _counter15;
    }

    private void UpdateCounter15(int value)
    {
        _counter15 = value;
    }

    public int GetCounter16()
    {
        return _counter16;
    }

    /// <summary>
    /// SetCounter01 to SetCounter11 write counters 16 to 26, not counters 1 to 11; the getter
    /// matching each is the one just above it.
    /// </summary>
    public void SetCounter01(int value)
    {
        _counter16 = value;
    }

    public int GetCounter17()
    {
        return _counter17;
    }

    public void SetCounter02(int value)
    {
        _counter17 = value;
    }

    public int GetCounter18()
    {
        return _counter18;
    }

    public void SetCounter03(int value)
    {
        _counter18 = value;
    }

    public int GetCounter19()
    {
        return _counter19;
    }

    public void SetCounter04(int value)
    {
        _counter19 = value;
    }

    public int GetCounter20()
    {
        return _counter20;
    }

    public void SetCounter05(int value)
    {
        _counter20 = value;
    }

    public int GetCounter21()
    {
        return _counter21;
    }

    public void SetCounter06(int value)
    {
        _counter21 = value;
    }

    public int GetCounter22()
    {
        return _counter22;
    }

    public void SetCounter07(int value)
    {
        _counter22 = value;
    }

    public int GetCounter23()
    {
        return _counter23;
    }

    public void SetCounter08(int value)
    {
        _counter23 = value;
    }

    public int GetCounter24()
    {
        return _counter24;
    }

    public void SetCounter09(int value)
    {
        _counter24 = value;
    }

    public int GetCounter25()
    {
        return _counter25;
    }

    public void SetCounter10(int value)
    {
        _counter25 = value;
    }

    public int GetCounter26()
    {
        return _counter26;
    }

    public void SetCounter11(int value)
    {
        _counter26 = value;
    }

    public int GetCounter27()
    {
        return _counter27;
    }

    private void UpdateCounter27(int value)
    {
        _counter27 = value;
    }

    public int GetCounter28()
    {
        return _counter28;
    }

    private void UpdateCounter28(int value)
    {
        _counter28 = value;
    }

    public int GetCounter29()
    {
        return _counter29;
    }

    private void UpdateCounter29(int value)
    {
        _counter29 = value;
    }

    public int GetCounter30()
    {
        return _counter30;
    }

    private void UpdateCounter30(int value)
    {
        _counter30 = value;
    }

    public int GetCounter31()
    {
        return _counter31;
    }

    private void UpdateCounter31(int value)
    {
        _counter31 = value;
    }

    public int GetCounter32()
    {
        return _counter32;
    }

    private void UpdateCounter32(int value)
    {
        _counter32 = value;
    }

    public int GetCounter33()
    {
        return _counter33;
    }

    private void UpdateCounter33(int value)
    {
        _counter33 = value;
    }

    public int GetCounter34()
    {
        return _counter34;
    }

    private void UpdateCounter34(int value)
    {
        _counter34 = value;
    }

    public int GetCounter35()
    {
        return _counter35;
    }

    private void UpdateCounter35(int value)
    {
        _counter35 = value;
    }

    /// <summary>
    /// Returns -1 when no matching sensor was found; otherwise the sensor's current value.
    /// </summary>
    public double GetTemperature()
    {
        return _gpuTemperature?.Value ?? -1d;
    }

    public double GetPhysicalMemoryMiB()
    {
        return new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1048576d;
    }

    public string Type { get; set; }

    public float GetScale()
    {
        return _scale;
    }

    private void SetScale(float value)
    {
        _scale = value;
    }

    public void Reset()
    {
        // Takes the first "Memory" match; an empty result throws here, and everything below
        // depends on this component.
        SetComponent(_hwInfoManager.GetHardwareInfo().FindByName("Memory")[0]);

        var vendorSection = GetComponent().GetSections().FirstOrDefault(o => o.Name == StringResolver.ResolveString(-406598800));
        if (vendorSection != null)
        {
            var propertyStringValueFromEntry = vendorSection.GetPropertyStringValueFromType("VendorId");
            if (propertyStringValueFromEntry == null)
            {
                // -1 marks a missing vendor id. A value that is present but not a decimal integer
                // makes int.Parse throw.
                UpdateCounter01(-1);
            }
            else
            {
                UpdateCounter01(int.Parse(propertyStringValueFromEntry));
            }
        }

        var hwInfoComponentSection = GetComponent().GetSections().FirstOrDefault(o => o.Name == StringResolver.ResolveString(-406594139));
        if (hwInfoComponentSection != null)
        {
            SetLabel(hwInfoComponentSection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406594303)));
            // The label is split on '-', and up to four leading numeric parts become counters 2 to
            // 5. Example: "16-18-18-38" gives 16, 18, 18, 38.
            var parts = (GetLabel() ?? string.Empty).Split('-');

            int first;
            // A part that is not numeric is skipped, so that counter keeps its previous value
            // instead of being reset to zero.
            if (parts.Length != 0 && int.TryParse(parts[0], out first))
            {
                UpdateCounter02(first);
            }

            int second;
            if (parts.Length > 1 && int.TryParse(parts[1], out second))
            {
                UpdateCounter03(second);
            }

            int third;
            if (parts.Length > 2 && int.TryParse(parts[2], out third))
            {
                UpdateCounter04(third);
            }

            int fourth;
            if (parts.Length > 3 && int.TryParse(parts[3], out fourth))
            {
                UpdateCounter05(fourth);
            }

            UpdateCounter06(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594249)));
            UpdateCounter07(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594236)));
            UpdateCounter08(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594214)));
            UpdateCounter09(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594178)));
            UpdateCounter10(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593905)));
            UpdateCounter11(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593892)));
            UpdateCounter12(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593875)));
            UpdateCounter13(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593853)));
            UpdateCounter14(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593817)));
            UpdateCounter15(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593804)));
            // These setters store into counters 16 to 26.
            SetCounter01(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594043)));
            SetCounter02(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406594021)));
            SetCounter03(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593985)));
            SetCounter04(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593983)));
            SetCounter05(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593954)));
            SetCounter06(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593937)));
            SetCounter07(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593935)));
            SetCounter08(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593641)));
            SetCounter09(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593621)));
            SetCounter10(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593608)));
            SetCounter11(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593591)));
            UpdateCounter27(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593574)));
            UpdateCounter28(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593553)));
            UpdateCounter29(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593552)));
            UpdateCounter30(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593788)));
            UpdateCounter31(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593784)));
            UpdateCounter32(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593763)));
            UpdateCounter33(hwInfoComponentSection.GetTimingIntValueFromEntry(StringResolver.ResolveString(-406593746)));
            // The last two values come from properties rather than timing entries.
            UpdateCounter34(hwInfoComponentSection.GetPropertyIntValueFromEntry(StringResolver.ResolveString(-406593731)));
            UpdateCounter35(hwInfoComponentSection.GetPropertyIntValueFromEntry(StringResolver.ResolveString(-406593699)));

            var pcieEntry = hwInfoComponentSection.GetPropertyStringValueFromEntry("System/PCI Bus#/Dev#/Func#/Vend#/Dev#");
            // Scale is only updated when the entry has text, so otherwise it keeps its earlier
            // value.
            if (!string.IsNullOrEmpty(pcieEntry))
            {
                var valueRange = new ValueRange(pcieEntry);
                SetScale(valueRange.GetFirstValue());
            }
        }

        var enumerable = _hwInfoManager.GetSensors();
        // Matched by name without regard to case, among sensors of class Other; the first match
        // wins.
        _gpuTemperature = enumerable.FirstOrDefault(o => o.SensorClass == SensorClass.Other && o.Name.ToUpperInvariant() == "GPU TEMPERATURE (SENSOR)");

        // A fresh list is made on each Reset, so earlier children are dropped rather than added
        // again.
        SetItems(new List<IMemoryModuleInfo>());
        foreach (var child in GetComponent().GetChildren())
        {
            GetItems().Add(_modelFactory.CreateOutputSink(child));
        }

        // Type is taken only from the first child; with no children or an empty type, Type keeps
        // its previous value.
        if (GetItems().Count > 0 && !string.IsNullOrEmpty(GetItems()[0].Type))
        {
            var type = GetItems()[0].Type;
            // The suffix is removed only when the value also has the expected prefix; Replace
            // removes every occurrence of the suffix text, not just the end.
            if (type.StartsWith(StringResolver.ResolveString(-406595435)) && type.EndsWith(StringResolver.ResolveString(-406601459)))
            {
                type = type.Replace(StringResolver.ResolveString(-406601459), string.Empty).Trim();
            }

            Type = type;
        }
    }
}
