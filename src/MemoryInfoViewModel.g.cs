using System;
using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class MemoryInfoViewModel : IHardwareInfoCollector
{
    private readonly IMonitoringService _monitoringService;
    private readonly ISensorFactory _sensorFactory;
    private ISensor _sensor;
    private HwInfoTreeNode _hwInfo;
    private List<IMemoryModuleInfo> _items;
    private int _coreCount;
    private string _timingString;
    private int _timingSlot1;
    private int _timingSlot2;
    private int _timingSlot3;
    private int _timingSlot4;
    private int _timingSlot5;
    private int _timingSlot6;
    private int _timingSlot7;
    private int _timingSlot8;
    private int _timingSlot9;
    private int _timingSlot10;
    private int _timingSlot11;
    private int _timingSlot12;
    private int _timingSlot13;
    private int _timingSlot14;
    private int _timingSlot15;
    private int _timingSlot16;
    private int _timingSlot17;
    private int _timingSlot18;
    private int _timingSlot19;
    private int _timingSlot20;
    private int _timingSlot21;
    private int _timingSlot22;
    private int _timingSlot23;
    private int _timingSlot24;
    private int _timingSlot25;
    private int _timingSlot26;
    private int _timingSlot27;
    private int _timingSlot28;
    private int _timingSlot29;
    private int _timingSlot30;
    private int _timingSlot31;
    private int _timingSlot32;
    private int _propertySlot1;
    private int _propertySlot2;
    private string _type;
    private float _frequency;

    public MemoryInfoViewModel(IMonitoringService monitoringService, ISensorFactory sensorFactory)
    {
        _monitoringService = monitoringService;
        _sensorFactory = sensorFactory;
        Initialize();
    }

    public HwInfoTreeNode GetHwInfo()
    {
        return _hwInfo;
    }
    private void SetHwInfo(HwInfoTreeNode value)
    {
        _hwInfo = value;
    }

    public List<HwInfoComponentSection> GetComponentSections()
    {
        return GetHwInfo().GetSections();
    }

    public List<IMemoryModuleInfo> GetItems()
    {
        return _items;
    }
    private void SetItems(List<IMemoryModuleInfo> value)
    {
        _items = value;
    }

    public int GetCoreCount()
    {
        return _coreCount;
    }
    private void SetCoreCount(int value)
    {
        _coreCount = value;
    }

    public string GetTimingString()
    {
        return _timingString;
    }
    private void SetTimingString(string value)
    {
        _timingString = value;
    }

    public int GetTimingSlot1()
    {
        return _timingSlot1;
    }
    private void SetTimingSlot1(int value)
    {
        _timingSlot1 = value;
    }

    public int GetTimingSlot2()
    {
        return _timingSlot2;
    }
    private void SetTimingSlot2(int value)
    {
        _timingSlot2 = value;
    }

    public int GetTimingSlot3()
    {
        return _timingSlot3;
    }
    private void SetTimingSlot3(int value)
    {
        _timingSlot3 = value;
    }

    public int GetTimingSlot4()
    {
        return _timingSlot4;
    }
    private void SetTimingSlot4(int value)
    {
        _timingSlot4 = value;
    }

    public int GetTimingSlot5()
    {
        return _timingSlot5;
    }
    private void SetTimingSlot5(int value)
    {
        _timingSlot5 = value;
    }

    public int GetTimingSlot6()
    {
        return _timingSlot6;
    }
    private void SetTimingSlot6(int value)
    {
        _timingSlot6 = value;
    }

    public int GetTimingSlot7()
    {
        return _timingSlot7;
    }
    private void SetTimingSlot7(int value)
    {
        _timingSlot7 = value;
    }

    public int GetTimingSlot8()
    {
        return _timingSlot8;
    }
    private void SetTimingSlot8(int value)
    {
        _timingSlot8 = value;
    }

    public int GetTimingSlot9()
    {
        return _timingSlot9;
    }
    private void SetTimingSlot9(int value)
    {
        _timingSlot9 = value;
    }

    public int GetTimingSlot10()
    {
        return _timingSlot10;
    }
    private void SetTimingSlot10(int value)
    {
        _timingSlot10 = value;
    }

    public int GetTimingSlot11()
    {
        return _timingSlot11;
    }
    private void SetTimingSlot11(int value)
    {
        _timingSlot11 = value;
    }

    public int GetTimingSlot12()
    {
        return _timingSlot12;
    }
    private void SetTimingSlot12(int value)
    {
        _timingSlot12 = value;
    }

    public int GetTimingSlot13()
    {
        return _timingSlot13;
    }
    private void SetTimingSlot13(int value)
    {
        _timingSlot13 = value;
    }

    public int GetTimingSlot14()
    {
        return _timingSlot14;
    }
    private void SetTimingSlot14(int value)
    {
        _timingSlot14 = value;
    }

    public int GetTimingSlot15()
    {
        return _timingSlot15;
    }
    public void SetTimingSlot15(int value)
    {
        _timingSlot15 = value;
    }

    public int GetTimingSlot16()
    {
        return _timingSlot16;
    }
    public void SetTimingSlot16(int value)
    {
        _timingSlot16 = value;
    }

    public int GetTimingSlot17()
    {
        return _timingSlot17;
    }
    public void SetTimingSlot17(int value)
    {
        _timingSlot17 = value;
    }

    public int GetTimingSlot18()
    {
        return _timingSlot18;
    }
    public void SetTimingSlot18(int value)
    {
        _timingSlot18 = value;
    }

    public int GetTimingSlot19()
    {
        return _timingSlot19;
    }
    public void SetTimingSlot19(int value)
    {
        _timingSlot19 = value;
    }

    public int GetTimingSlot20()
    {
        return _timingSlot20;
    }
    public void SetTimingSlot20(int value)
    {
        _timingSlot20 = value;
    }

    public int GetTimingSlot21()
    {
        return _timingSlot21;
    }
    public void SetTimingSlot21(int value)
    {
        _timingSlot21 = value;
    }

    public int GetTimingSlot22()
    {
        return _timingSlot22;
    }
    public void SetTimingSlot22(int value)
    {
        _timingSlot22 = value;
    }

    public int GetTimingSlot23()
    {
        return _timingSlot23;
    }
    public void SetTimingSlot23(int value)
    {
        _timingSlot23 = value;
    }

    public int GetTimingSlot24()
    {
        return _timingSlot24;
    }
    public void SetTimingSlot24(int value)
    {
        _timingSlot24 = value;
    }

    public int GetTimingSlot25()
    {
        return _timingSlot25;
    }
    public void SetTimingSlot25(int value)
    {
        _timingSlot25 = value;
    }

    public int GetTimingSlot26()
    {
        return _timingSlot26;
    }
    private void SetTimingSlot26(int value)
    {
        _timingSlot26 = value;
    }

    public int GetTimingSlot27()
    {
        return _timingSlot27;
    }
    private void SetTimingSlot27(int value)
    {
        _timingSlot27 = value;
    }

    public int GetTimingSlot28()
    {
        return _timingSlot28;
    }
    private void SetTimingSlot28(int value)
    {
        _timingSlot28 = value;
    }

    public int GetTimingSlot29()
    {
        return _timingSlot29;
    }
    private void SetTimingSlot29(int value)
    {
        _timingSlot29 = value;
    }

    public int GetTimingSlot30()
    {
        return _timingSlot30;
    }
    private void SetTimingSlot30(int value)
    {
        _timingSlot30 = value;
    }

    public int GetTimingSlot31()
    {
        return _timingSlot31;
    }
    private void SetTimingSlot31(int value)
    {
        _timingSlot31 = value;
    }

    public int GetTimingSlot32()
    {
        return _timingSlot32;
    }
    private void SetTimingSlot32(int value)
    {
        _timingSlot32 = value;
    }

    public int GetPropertySlot1()
    {
        return _propertySlot1;
    }
    private void SetPropertySlot1(int value)
    {
        _propertySlot1 = value;
    }

    public int GetPropertySlot2()
    {
        return _propertySlot2;
    }
    private void SetPropertySlot2(int value)
    {
        _propertySlot2 = value;
    }

    public double GetSensorValue()
    {
        return _sensor?.Value ?? -1d;
    }

    public string Type
    {
        get { return _type; }
        set { _type = value; }
    }

    public float GetFrequency()
    {
        return _frequency;
    }
    private void SetFrequency(float value)
    {
        _frequency = value;
    }

    public void Initialize()
    {
        SetHwInfo(_monitoringService.GetSensorTree().FindNodesByName(ResourceStrings.GetString(1375908751))[0]);

        HwInfoComponentSection processorSection = GetHwInfo().GetSections()
            .FirstOrDefault(section => section.Name == ResourceStrings.GetString(1375906367));
        if (processorSection != null)
        {
            string coreCountText = processorSection.GetPropertyStringValueFromType(ResourceStrings.GetString(1375908796));
            if (coreCountText == null)
            {
                SetCoreCount(-1);
            }
            else
            {
                SetCoreCount(int.Parse(coreCountText));
            }
        }

        HwInfoComponentSection memorySection = GetHwInfo().GetSections()
            .FirstOrDefault(section => section.Name == ResourceStrings.GetString(1375908684));
        if (memorySection != null)
        {
            SetTimingString(memorySection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375908816)));
            string[] timings = (GetTimingString() ?? string.Empty).Split('-');

            int parsed;
            if (timings.Length > 0 && int.TryParse(timings[0], out parsed))
            {
                SetTimingSlot1(parsed);
            }
            if (timings.Length > 1 && int.TryParse(timings[1], out parsed))
            {
                SetTimingSlot2(parsed);
            }
            if (timings.Length > 2 && int.TryParse(timings[2], out parsed))
            {
                SetTimingSlot3(parsed);
            }
            if (timings.Length > 3 && int.TryParse(timings[3], out parsed))
            {
                SetTimingSlot4(parsed);
            }

            SetTimingSlot5(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908858)));
            SetTimingSlot6(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908843)));
            SetTimingSlot7(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375907845)));
            SetTimingSlot8(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375907873)));
            SetTimingSlot9(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375907922)));
            SetTimingSlot10(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375907907)));
            SetTimingSlot11(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375907956)));
            SetTimingSlot12(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375907950)));
            SetTimingSlot13(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375907978)));
            SetTimingSlot14(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908027)));
            SetTimingSlot15(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908012)));
            SetTimingSlot16(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908038)));
            SetTimingSlot17(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908066)));
            SetTimingSlot18(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908112)));
            SetTimingSlot19(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908097)));
            SetTimingSlot20(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908146)));
            SetTimingSlot21(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908128)));
            SetTimingSlot22(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908186)));
            SetTimingSlot23(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908214)));
            SetTimingSlot24(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908199)));
            SetTimingSlot25(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908248)));
            SetTimingSlot26(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908229)));
            SetTimingSlot27(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908274)));
            SetTimingSlot28(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908287)));
            SetTimingSlot29(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908267)));
            SetTimingSlot30(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908311)));
            SetTimingSlot31(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908292)));
            SetTimingSlot32(memorySection.GetTimingIntValueFromEntry(ResourceStrings.GetString(1375908337)));
            SetPropertySlot1(memorySection.GetPropertyIntValueFromEntry(ResourceStrings.GetString(1375908324)));
            SetPropertySlot2(memorySection.GetPropertyIntValueFromEntry(ResourceStrings.GetString(1375909380)));

            string frequencyText = memorySection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375909409));
            if (!string.IsNullOrEmpty(frequencyText))
            {
                FrequencyParser parser = new FrequencyParser(frequencyText);
                SetFrequency(parser.GetValue());
            }
        }

        _sensor = _monitoringService.GetSensors()
            .FirstOrDefault(sensor => sensor.SensorClass == SensorClass.Other
                && sensor.Name.ToUpperInvariant() == ResourceStrings.GetString(1375908719));

        SetItems(new List<IMemoryModuleInfo>());
        foreach (HwInfoTreeNode child in GetHwInfo().GetChildren())
        {
            GetItems().Add(_sensorFactory.GetSensorDevice(child));
        }

        if (GetItems().Count > 0 && !string.IsNullOrEmpty(GetItems()[0].Type))
        {
            string type = GetItems()[0].Type;
            if (type.StartsWith(ResourceStrings.GetString(1375909468)) && type.EndsWith(ResourceStrings.GetString(1375907796)))
            {
                type = type.Replace(ResourceStrings.GetString(1375907796), string.Empty).Trim();
            }
            Type = type;
        }
    }
}
