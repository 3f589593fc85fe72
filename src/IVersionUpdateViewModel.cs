/*
 * Bindable version contract: the current version as Version and string, a newer-version flag and
 * release, CheckForNewerVersion, and add/remove methods for NewerVersionAvailableArgs handlers.
 */
using System;
using System.ComponentModel;
using GarteVio.Data.VersionUpdate;
using GarteVio.Models.VersionUpdate;

public interface IVersionUpdateViewModel : INotifyPropertyChanged
{
    bool IsTesting { get; }

    bool NewerVersionAvailable { get; }

    Version CurrentVersion { get; }

    string CurrentVersionStr { get; }

    LandaraRelease NewerRelease { get; }

    void CheckForNewerVersion();

    void AddNewerVersionHandler(EventHandler<NewerVersionAvailableArgs> handler);

    void RemoveNewerVersionHandler(EventHandler<NewerVersionAvailableArgs> handler);
}
