/*
 * Wraps one node of the monitoring service's sensor tree and reads a name and three label strings
 * from two of its sections. The constructor calls Refresh at once, so each instance starts with
 * values read from the tree. Calling Refresh again picks the node afresh and overwrites those
 * values.
 */
using GarteVio.Models.SysInfo.HwInfo;
using System.Linq;
using System.Collections.Generic;

public sealed class HwInfoSummary : IHardwareComponentInfo
{
    private readonly IMonitoringService _monitoringService;
    private string _displayLabel;
    private string _valueLabel;
    private string _statusLabel;

    public HwInfoSummary(IMonitoringService monitoringService)
    {
        _monitoringService = monitoringService;
        Refresh();
    }

    /// <summary>
    /// Kept out of Newtonsoft serialization, while the node's sections still serialize through
    /// Content.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public HwInfoTreeNode HwInfo { get; private set; }

    /// <summary>
    /// Rebuilt from the current HwInfo on every read, so it follows the node chosen by the latest
    /// Refresh.
    /// </summary>
    public List<HwInfoComponentSection> Content => HwInfo.GetSections();

    public string Name { get; private set; }

    public string GetDisplayLabel() => _displayLabel;

    private void SetDisplayLabel(string value) => _displayLabel = value;

    public string GetValueLabel() => _valueLabel;

    private void SetValueLabel(string value) => _valueLabel = value;

    public string GetStatusLabel() => _statusLabel;

    private void SetStatusLabel(string value) => _statusLabel = value;

    public void Refresh()
    {
        // Takes the first node that matches the looked-up name, so the tree must contain at least
        // one such node.
        HwInfo = _monitoringService.GetSensorTree().FindNodesByName(ResourceStrings.GetString(1375909874))[0];

        var videoCard = HwInfo.GetSections().FirstOrDefault(a => a.Name == ResourceStrings.GetString(1375909707));
        // If a section is missing, its values keep what an earlier Refresh set; they are not
        // cleared.
        if (videoCard != null)
        {
            Name = videoCard.GetPropertyStringValueFromType(ResourceStrings.GetString(1375909757));
            SetDisplayLabel(videoCard.GetPropertyStringValueFromType(ResourceStrings.GetString(1375909864)));
        }

        var sensor = HwInfo.GetSections().FirstOrDefault(a => a.Name == ResourceStrings.GetString(1375909885));
        if (sensor != null)
        {
            SetValueLabel(sensor.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375908893)));
            SetStatusLabel(sensor.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375908912)));
        }
    }
}
