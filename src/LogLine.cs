/*
 * Represents one timestamped test log entry. Its text is stored as localization keys plus format
 * arguments and is resolved through the localizer only when read. SetLine fills the entry; LineStr
 * and ToString build display text in the current language, while GetMessage returns only the
 * resource key for the severity.
 */
using System;
using Newtonsoft.Json;
using GarteVio.Data.Tests;
using SelneVel.MultiLanguage;

public sealed class LogLine : FormattedLogLine, ILogLine
{
    private readonly ILocalizer stringsService;
    private readonly Guid guid;
    private TestLogLineType type;
    private TimeSpan time;
    private string messageIdentifier;
    private object[] arguments;
    private string subTaskMessageIdentifier;

    public LogLine(ILocalizer stringsService)
    {
        this.stringsService = stringsService;
        guid = Guid.NewGuid();
    }

    /// <summary>
    /// A fresh Guid per instance. It is excluded from JSON along with Key and Arguments, so this
    /// class's serialized output carries Time, Type and the already localized LineStr.
    /// </summary>
    [JsonIgnore]
    public Guid Id => guid;

    public TestLogLineType Type
    {
        get => type;
        private set => type = value;
    }

    public TimeSpan Time
    {
        get => time;
        private set => time = value;
    }

    public string GetDisplayText()
    {
        return ValueFormatter.FormatDuration(Time);
    }

    [JsonIgnore]
    public string Key
    {
        get => messageIdentifier;
        private set => messageIdentifier = value;
    }

    [JsonIgnore]
    public object[] Arguments
    {
        get => arguments;
        private set => arguments = value;
    }

    public string GetDetails()
    {
        return subTaskMessageIdentifier;
    }

    public string LineStr
    {
        get
        {
            // Example: details key D, a Key whose localized text is "{0} done", and Arguments [3]
            // give "<D localized> / 3 done". Without details, only the formatted text remains;
            // without arguments, the localized Key is used as is, unformatted.
            if (Arguments == null)
            {
                if(!string.IsNullOrEmpty(GetDetails()))
                {
                    return stringsService[GetDetails()] + " / " + stringsService[Key];
                }

                return stringsService[Key];
            }

            if (!string.IsNullOrEmpty(GetDetails()))
            {
                return stringsService[GetDetails()] + " / " + string.Format(stringsService[Key], Arguments);
            }

            return string.Format(stringsService[Key], Arguments);
        }
    }

    /// <summary>
    /// Returns the resource key name, not translated text. Any type other than Warning or Error
    /// maps to Info.
    /// </summary>
    public string GetMessage()
    {
        switch (Type)
        {
            case TestLogLineType.Info:
                return nameof(MultiLingualStrings.Info);
            case TestLogLineType.Warning:
                return nameof(MultiLingualStrings.Warning);
            case TestLogLineType.Error:
                return nameof(MultiLingualStrings.Error);
            default:
                return nameof(MultiLingualStrings.Info);
        }
    }

    public void SetLine(TimeSpan testTime, TestLogLineType logLineType, string taskMessageIdentifier, string identifier, object[] args)
    {
        Time = testTime;
        Type = logLineType;
        subTaskMessageIdentifier = taskMessageIdentifier;
        Key = identifier;

        // Null args leave any earlier Arguments in place rather than clearing them.
        if (args != null)
        {
            Arguments = args;
        }
    }

    public override string ToString()
    {
        string messageType;
        switch (Type)
        {
            case TestLogLineType.Info:
                messageType = stringsService[nameof(MultiLingualStrings.Info)];
                break;
            case TestLogLineType.Warning:
                messageType = stringsService[nameof(MultiLingualStrings.Warning)];
                break;
            case TestLogLineType.Error:
                messageType = stringsService[nameof(MultiLingualStrings.Error)];
                break;
            default:
                // Unlike GetMessage, an unknown type throws here instead of falling back to Info.
                throw new ArgumentOutOfRangeException();
        }

        // Joins duration, localized severity and message text with " / " between them.
        return ValueFormatter.FormatDuration(Time) + " / " + messageType + " / " + LineStr;
    }

    public void ResetLine()
    {
    }
}
