/*
 * Holds one localized test log entry. Initialize sets its time, severity, module prefix, message
 * key and optional format arguments, and LineStr and ToString build display text through the
 * localization service. Id, MessageKey and Arguments carry JsonIgnore, so Json.NET serialization
 * writes only the public Type, Time and LineStr properties.
 */
using System;
using Newtonsoft.Json;
using GarteVio.Data.Tests;

public sealed class TestLogLine : ITestLogLineWriter, ITestLogLine
{
    #region Constructor & dependencies

    private readonly ILocalizationService _language;
    private string _prefix;

    public TestLogLine(ILocalizationService language)
    {
        this._language = language;
        // Each line gets a new Guid here; Initialize leaves it unchanged.
        Id = Guid.NewGuid();
    }

    #endregion

    #region Properties

    [JsonIgnore]
    public Guid Id { get; }

    public TestLogLineType Type { get; private set; }

    public TimeSpan Time { get; private set; }

    /// <summary>
    /// Returns only the formatted Time, not the message.
    /// </summary>
    public string GetText()
    {
        return ValueFormatter.FormatDuration(Time);
    }

    [JsonIgnore]
    public string MessageKey { get; private set; }

    [JsonIgnore]
    public object[] Arguments { get; private set; }

    public string GetPrefix()
    {
        return _prefix;
    }

    public string LineStr
    {
        get
        {
            if (Arguments == null)
            {
                // Without arguments the localized message is used as is; a prefix adds the
                // localized prefix and a resource-string separator in front.
                return string.IsNullOrEmpty(GetPrefix()) ? _language[MessageKey] : _language[GetPrefix()] + ResourceStrings.GetString(1375901063) + _language[MessageKey];
            }

            // Here the localized message is a format pattern; string.Format throws FormatException
            // if it refers to more arguments than were given.
            return string.IsNullOrEmpty(GetPrefix()) ? string.Format(_language[MessageKey], Arguments) : _language[GetPrefix()] + ResourceStrings.GetString(1375901063) + string.Format(_language[MessageKey], Arguments);
        }
    }

    public string GetTypeKey()
    {
        // Unknown types fall back to the same key as Info.
        return Type switch
        {
            TestLogLineType.Info => ResourceStrings.GetString(1375901105),
            TestLogLineType.Warning => ResourceStrings.GetString(1375901097),
            TestLogLineType.Error => ResourceStrings.GetString(1375901124),
            _ => ResourceStrings.GetString(1375901105),
        };
    }

    #endregion

    #region Methods

    public void Initialize(TimeSpan time, TestLogLineType type, string moduleName, string lineFormat, object[]? parms)
    {
        this.Time = time;
        this.Type = type;
        _prefix = moduleName;
        MessageKey = lineFormat;

        // A null parms leaves Arguments unchanged; on a fresh instance it stays null, which
        // selects the unformatted branch of LineStr.
        if (parms != null)
        {
            this.Arguments = parms;
        }
    }

    /// <summary>
    /// Unlike GetTypeKey, an unknown type throws ArgumentOutOfRangeException here. The result joins
    /// duration, level and LineStr with the same separator used after the prefix.
    /// </summary>
    public override string ToString()
    {
        string level;
        switch (Type)
        {
            case TestLogLineType.Info:
                level = _language[ResourceStrings.GetString(1375901182)];
                break;
            case TestLogLineType.Warning:
                level = _language[ResourceStrings.GetString(1375901165)];
                break;
            case TestLogLineType.Error:
                level = _language[ResourceStrings.GetString(1375902239)];
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        return ValueFormatter.FormatDuration(Time) + ResourceStrings.GetString(1375901063) + level + ResourceStrings.GetString(1375901063) + LineStr;
    }

    public void Clear()
    {
    }

    #endregion
}
