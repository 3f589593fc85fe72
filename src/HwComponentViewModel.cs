/*
 * Holds one hardware component, and through SetInfo copies values from its first section named GPU
 * into the fields behind the IMemoryModuleInfo getters. Name and Section are set on every SetInfo
 * call. The other values are set only when a GPU section exists; otherwise they keep their earlier
 * values, which start as null, zero and false.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class HwComponentViewModel : IMemoryModuleInfo
{
    private int _index;
    private string _description;
    private string _frequency;
    private bool _isEcc;
    private string _serialNumber;
    private string _speed;
    private string _formFactor;
    private string _capacity;

    /// <summary>
    /// Excluded from JSON. GetSections reads through this property, so SetInfo must run first, or
    /// GetSections throws a NullReferenceException.
    /// </summary>
    [JsonIgnore]
    public HardwareComponent Section
    {
        get;
        private set;
    }

    public List<HwInfoComponentSection> GetSections()
    {
        return Section.GetSections();
    }

    public string Name
    {
        get;
        private set;
    }

    public int GetIndex()
    {
        return _index;
    }

    public string Type
    {
        get;
        private set;
    }

    public string GetDescription()
    {
        return _description;
    }

    public string GetFrequency()
    {
        return _frequency;
    }

    public bool IsEcc()
    {
        return _isEcc;
    }

    public string GetSerialNumber()
    {
        return _serialNumber;
    }

    public string GetSpeed()
    {
        return _speed;
    }

    public string GetFormFactor()
    {
        return _formFactor;
    }

    public string GetCapacity()
    {
        return _capacity;
    }

    public void SetInfo(HardwareComponent gpuEntry)
    {
        Section = gpuEntry;
        Name = Section.GetText();
        // Section names are matched exactly and case-sensitively, and only the first match is
        // used.
        var gpuEntrySection = Section.GetSections().FirstOrDefault(x => x.Name == "GPU");

        if (gpuEntrySection != null)
        {
            _index = gpuEntrySection.GetPropertyIntValueFromEntry("No");
            Type = gpuEntrySection.GetPropertyStringValueFromEntry("Type");
            _description = gpuEntrySection.GetPropertyStringValueFromEntry("Inf");
            _frequency = gpuEntrySection.GetPropertyStringValueFromEntry("Freq");
            // True for any Primary value other than the exact string System.
            _isEcc = gpuEntrySection.GetPropertyStringValueFromEntry("Primary") != "System";
            _serialNumber = gpuEntrySection.GetPropertyStringValueFromEntry("Volt");
            _speed = gpuEntrySection.GetPropertyStringValueFromEntry("Sspec");
            _formFactor = gpuEntrySection.GetPropertyStringValueFromEntry("PartCode");
            _capacity = gpuEntrySection.GetPropertyStringValueFromEntry("Size");
        }
    }
}
