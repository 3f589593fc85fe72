/*
 * Reads the mainboard entry from the sensor source when constructed and extracts its name, model,
 * BIOS vendor and BIOS revision into private fields exposed through getters. LoadHardwareInfo can
 * be called again to re-read every value from the source. Sections that are absent leave their
 * related values unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class HardwareInfoViewModel : ISettingsRepository
{
    private readonly ISensorSource sensorSource;

    private HardwareComponent hwInfo;

    private string name;

    private string sectionModel;

    private string sectionVendor;

    private string sectionRevision;

    public HardwareInfoViewModel(ISensorSource sensorSource)
    {
        this.sensorSource = sensorSource;
        LoadHardwareInfo();
    }

    /// <summary>
    /// Newtonsoft.Json skips this property when serializing, so only the plain string values are
    /// written.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public HardwareComponent HwInfo
    {
        get
        {
            return hwInfo;
        }

        private set
        {
            hwInfo = value;
        }
    }

    public List<HwInfoComponentSection> GetComponentSections()
    {
        return HwInfo.GetSections();
    }

    public string Name
    {
        get
        {
            return name;
        }

        private set
        {
            name = value;
        }
    }

    public string GetSectionModel()
    {
        return sectionModel;
    }

    private void SetSectionModel(string value)
    {
        sectionModel = value;
    }

    public string GetSectionVendor()
    {
        return sectionVendor;
    }

    private void SetSectionVendor(string value)
    {
        sectionVendor = value;
    }

    public string GetSectionRevision()
    {
        return sectionRevision;
    }

    private void SetSectionRevision(string value)
    {
        sectionRevision = value;
    }

    public void LoadHardwareInfo()
    {
        // Takes the first component that the source returns for the name "Mainboard".
        HwInfo = sensorSource.GetHardwareInfo().FindByName("Mainboard")[0];
        var general = HwInfo.GetSections().FirstOrDefault(section => section.Name == "General");
        // If there is no "General" section, Name and the model keep their previous values, which
        // are null on first load.
        if (general != null)
        {
            Name = general.GetPropertyStringValueFromType("Name");
            // The model is read by property type, while the BIOS values below are read by entry.
            SetSectionModel(general.GetPropertyStringValueFromType("Version"));
        }

        var bios = HwInfo.GetSections().FirstOrDefault(section => section.Name == "Bios");
        // A missing "Bios" section leaves the vendor and revision unchanged.
        if (bios != null)
        {
            SetSectionVendor(bios.GetPropertyStringValueFromEntry("Version"));
            SetSectionRevision(bios.GetPropertyStringValueFromEntry("Date"));
        }
    }
}
