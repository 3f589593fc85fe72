/*
 * Defines private handlers matching the SettingChanging and SettingsSaving event signatures of
 * System.Configuration settings.
 */
using System.ComponentModel;
using System.Configuration;

internal sealed class SettingsEventHandlers
{
    private void OnSettingChanging(object sender, SettingChangingEventArgs e)
    {
    }

    private void OnSettingsSaving(object sender, CancelEventArgs e)
    {
    }
}
