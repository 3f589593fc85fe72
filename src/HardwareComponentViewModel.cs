/*
 * Fills a set of descriptive text fields and a numeric frequency from a hardware component
 * snapshot by finding named sections and reading property values from them. LoadSnapshot is the
 * only writer: it stores the component, looks up sections by upper-cased name, and feeds each
 * section it finds into a few fields through the private setters, which the public getters then
 * expose. Name and GetSections read straight from the stored component, so LoadSnapshot must run
 * before either is used. Fields are never cleared, so a section missing from a later snapshot
 * leaves the earlier values in place.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class HardwareComponentViewModel : IHwInfoDescriptor
{
    private readonly ISensorSource _sensorSource;
    private readonly ModelFactory _modelFactory;
    private HardwareComponent _component;
    private string _manufacturer;
    private string _modelName;
    private string _codename;
    private string _serialNumber;
    private string _firmwareVersion;
    private string _description;
    private double _frequency;
    private string _dipSwitch;

    public HardwareComponentViewModel(ISensorSource sensorSource, ModelFactory modelFactory)
    {
        _sensorSource = sensorSource;
        _modelFactory = modelFactory;
    }

    /// <summary>
    /// Keeps the raw component out of Json.NET serialization.
    /// </summary>
    [JsonIgnore]
    public HardwareComponent Component
    {
        get => _component;
        private set => _component = value;
    }

    public List<HwInfoComponentSection> GetSections() => Component.GetSections();

    public string Name => Component.GetText();

    public string GetManufacturer() => _manufacturer;

    private void SetManufacturer(string value) => _manufacturer = value;

    public string GetModelName() => _modelName;

    private void SetModelName(string value) => _modelName = value;

    public string GetCodename() => _codename;

    private void SetCodename(string value) => _codename = value;

    public string GetSerialNumber() => _serialNumber;

    private void SetSerialNumber(string value) => _serialNumber = value;

    public string GetFirmwareVersion() => _firmwareVersion;

    private void SetFirmwareVersion(string value) => _firmwareVersion = value;

    public string GetDescription() => _description;

    private void SetDescription(string value) => _description = value;

    public double GetFrequency() => _frequency;

    private void SetFrequency(double value) => _frequency = value;

    public string GetDipSwitch() => _dipSwitch;

    private void SetDipSwitch(string value) => _dipSwitch = value;

    public void LoadSnapshot(HardwareComponent value)
    {
        Component = value;

        // Names are upper-cased with the invariant culture before comparing, so "Bios System Slot"
        // also matches; when several sections share a name, only the first one is read.
        var biosSection =
            Component.GetSections().FirstOrDefault(section => section.Name.ToUpperInvariant() == "BIOS SYSTEM SLOT");

        if (biosSection != null)
        {
            // Manufacturer comes from the entry looked up by type, while model name and codename
            // come from entries looked up by entry name.
            SetManufacturer(biosSection.GetPropertyStringValueFromType("Slot Type"));
            SetModelName(biosSection.GetPropertyStringValueFromEntry("System Slot Name"));
            SetCodename(biosSection.GetPropertyStringValueFromEntry("Bus Number"));
        }

        // Uses the same lookup as above, against a name produced by StringResolver; only the DIP
        // switch field depends on this section.
        var entrySection =
            Component.GetSections().FirstOrDefault(section => section.Name.ToUpperInvariant() == StringResolver.ResolveString(-406601505));

        if (entrySection != null)
        {
            SetDipSwitch(entrySection.GetPropertyStringValueFromEntry("DIP Switch Name"));
        }

        var motherboardSection =
            Component.GetSections().FirstOrDefault(section => section.Name.ToUpperInvariant() == "SYSTEM BOARD");

        if (motherboardSection != null)
        {
            // The serial number field takes the value found under the "Manufacturer" type, and the
            // description takes the "Build Date" entry, which then drives the frequency below.
            SetSerialNumber(
                motherboardSection.GetPropertyStringValueFromType("Manufacturer"));

            SetFirmwareVersion(
                motherboardSection.GetPropertyStringValueFromEntry("Version"));

            SetDescription(
                motherboardSection.GetPropertyStringValueFromEntry("Build Date"));


            if (!string.IsNullOrEmpty(GetDescription()))
            {
                // Any exception while parsing, such as a description with no leading digit, is
                // swallowed and leaves the frequency as it was last set.
                try
                {
                    // The number comes from the leading digits of the description and the unit
                    // from its second space-separated word: "2 GB" gives 2 * 1024 = 2048, "512 KB"
                    // gives 512 / 1024 = 0.5, and "800 MB" stays 800.
                    var memory = ParseMemorySize(GetDescription());
                    var items = GetDescription().Split(' ').ToList();

                    // A single word such as "800" sets the frequency to the plain number here.
                    if (items.Count < 2)
                    {
                        SetFrequency(memory);
                    }

                    var unit = items[1].ToUpperInvariant();

                    if (unit.StartsWith("KB"))
                    {
                        SetFrequency(memory / 1024d);
                    }
                    else if (unit.StartsWith("G"))
                    {
                        // Any unit starting with G, "GB" included, is scaled up by 1024.
                        SetFrequency(memory * 1024d);
                    }
                    else if (unit.StartsWith("MB"))
                    {
                        SetFrequency(memory);
                    }
                    else
                    {
                        // Units other than KB, G or MB keep the raw number, the same as MB.
                        SetFrequency(memory);
                    }
                }
                    catch
                {
                    
                }
            }
        }
    }

    /// <summary>
    /// Takes only the leading digits and dots, so "512KB" parses as 512 and "1.5 GB" as 1.5.
    /// </summary>
    private static double ParseMemorySize(string valueString)
    {
        // A string with no leading digit produces an empty number string, which double.Parse
        // rejects with a FormatException; the invariant culture makes "." the decimal separator
        // whatever the system locale.
        var trimmed = valueString.Trim();
        var numericChars = trimmed.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray();

        return double.Parse(new string(numericChars), System.Globalization.CultureInfo.InvariantCulture);
    }
}
