/*
 * Holds a hardware info tree and pulls a few summary values out of it. On Load it finds the
 * processor, board and memory sections by their upper-cased name and copies selected property
 * strings into private fields, which are read through getters. The memory size text is also turned
 * into a number by scaling its leading value according to the unit word that follows it. A missing
 * section leaves its fields unset, so the string getters return null and the size stays 0.
 */
using System.Linq;
using Newtonsoft.Json;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class HardwareInfoModel : ITestItem
{
    private readonly IMonitoringService monitoringService;
    private readonly ISensorFactory sensorFactory;
    private HwInfoTreeNode hardwareInfo;
    private string processorName;
    private string processorVendor;
    private string processorInfo;
    private string memoryType;
    private string memoryChannel;
    private string memorySizeText;
    /// <summary>
    /// Stays at 0, or at its value from an earlier Load, when the size text is missing or cannot be
    /// parsed.
    /// </summary>
    private double memorySizeMb;
    private string boardName;
    
    public HardwareInfoModel(IMonitoringService monitoringService, ISensorFactory sensorFactory)
    {
        this.monitoringService = monitoringService;
        this.sensorFactory = sensorFactory;
    }

    [JsonIgnore]
    public HwInfoTreeNode HardwareInfo
    {
        get
        {
            return hardwareInfo;
        }
        private set
        {
            hardwareInfo = value;
        }
    }

    public System.Collections.Generic.List<HwInfoComponentSection> GetComponentSections()
    {
        return HardwareInfo.GetSections();
    }

    public string Name
    {
        get
        {
            return HardwareInfo.GetText();
        }
    }

    public string GetProcessorName()
    {
        return processorName;
    }

    private void SetProcessorName(string value)
    {
        processorName = value;
    }

    public string GetProcessorVendor()
    {
        return processorVendor;
    }

    private void SetProcessorVendor(string value)
    {
        processorVendor = value;
    }

    public string GetProcessorInfo()
    {
        return processorInfo;
    }

    private void SetProcessorInfo(string value)
    {
        processorInfo = value;
    }

    public string GetMemoryType()
    {
        return memoryType;
    }

    private void SetMemoryType(string value)
    {
        memoryType = value;
    }

    public string GetMemoryChannel()
    {
        return memoryChannel;
    }

    private void SetMemoryChannel(string value)
    {
        memoryChannel = value;
    }

    public string GetMemorySizeText()
    {
        return memorySizeText;
    }

    private void SetMemorySizeText(string value)
    {
        memorySizeText = value;
    }

    public double GetMemorySizeMb()
    {
        return memorySizeMb;
    }

    private void SetMemorySizeMb(double value)
    {
        memorySizeMb = value;
    }

    public string GetBoardName()
    {
        return boardName;
    }

    private void SetBoardName(string value)
    {
        boardName = value;
    }

    public void Load(HwInfoTreeNode node)
    {
        HardwareInfo = node;
        // The first section whose upper-cased name equals the resource key is used, and any later
        // section with the same name is ignored.
        var hwInfoComponentSection = HardwareInfo.GetSections().FirstOrDefault(a => a.Name.ToUpperInvariant() == ResourceStrings.GetString(1375907473));
        if (hwInfoComponentSection != null)
        {
            // The name is read through the type-based property lookup, while vendor and info use
            // the entry-based lookup.
            SetProcessorName(hwInfoComponentSection.GetPropertyStringValueFromType(ResourceStrings.GetString(1375907503)));
            SetProcessorVendor(hwInfoComponentSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375907549)));
            SetProcessorInfo(hwInfoComponentSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375907533)));
        }

        var hwInfoComponentSection2 = HardwareInfo.GetSections().FirstOrDefault(a => a.Name.ToUpperInvariant() == ResourceStrings.GetString(1375907458));
        if (hwInfoComponentSection2 != null)
        {
            SetBoardName(hwInfoComponentSection2.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375907558)));
        }

        var hwInfoComponentSection3 = HardwareInfo.GetSections().FirstOrDefault(a => a.Name.ToUpperInvariant() == ResourceStrings.GetString(1375907515));
        if (hwInfoComponentSection3 != null)
        {
            SetMemoryType(hwInfoComponentSection3.GetPropertyStringValueFromType(ResourceStrings.GetString(1375907611)));
            SetMemoryChannel(hwInfoComponentSection3.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375907633)));
            SetMemorySizeText(hwInfoComponentSection3.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375907630)));
            // With no size text, Load stops here; the memory type and channel are already stored
            // and the numeric size keeps its previous value.
            if (string.IsNullOrEmpty(GetMemorySizeText()))
            {
                return;
            }

            // Any exception in the parsing below is swallowed, which leaves the numeric size as it
            // stood when the exception was thrown.
            try
            {
                var num = ParseLeadingNumber(GetMemorySizeText());
                // The text is split on single spaces, so the second piece is the unit word that
                // follows the number.
                var enumerable = GetMemorySizeText().Split(' ').ToList();
                if (enumerable.Count < 2)
                {
                    SetMemorySizeMb(num);
                }

                // Only the start of the upper-cased unit is tested, so longer spellings of a unit
                // also match. The checks run in the order below and the first match decides.
                var text = enumerable[1].ToUpperInvariant();
                if (text.StartsWith(ResourceStrings.GetString(1375907649)))
                {
                    // This unit divides by 1024, so 2048 gives 2.
                    SetMemorySizeMb(num / 1024.0);
                    return;
                }

                if (text.StartsWith(ResourceStrings.GetString(1375907657)))
                {
                    // This unit multiplies by 1024, so 16 gives 16384.
                    SetMemorySizeMb(num * 1024.0);
                    return;
                }

                if (text.StartsWith(ResourceStrings.GetString(1375898618)))
                {
                    // This unit divides twice by 1024, so 1048576 gives 1.
                    SetMemorySizeMb(num / 1024.0 / 1024.0);
                    return;
                }

                // Any other unit keeps the number unchanged.
                SetMemorySizeMb(num);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Trims the text and keeps only the leading run of digits and dots: "  15.9 X" gives 15.9.
    /// Text without a leading digit parses as empty and throws a FormatException.
    /// </summary>
    private static double ParseLeadingNumber(string value)
    {
        var text = value.Trim();
        // InvariantCulture makes '.' the decimal separator whatever the machine's locale is.
        return double.Parse(new string(text.TakeWhile(a => char.IsDigit(a) || a == '.').ToArray()), System.Globalization.CultureInfo.InvariantCulture);
    }
}
