/*
 * Version-update checker exposing the current version as a System.Version and a string, a newer
 * release, an availability flag and a testing flag. It offers CheckForUpdates and subscribe and
 * unsubscribe methods for a NewerVersionAvailableArgs notification.
 */
using System;
using System.ComponentModel;
using GarteVio.Data.VersionUpdate;
using GarteVio.Models.VersionUpdate;

public interface IVersionUpdater : INotifyPropertyChanged
{
    bool IsTesting { get; }
    Version CurrentVersion { get; }
    string CurrentVersionStr { get; }

    LandaraRelease NewerRelease { get; }

    bool NewerVersionAvailable { get; }

    void CheckForUpdates();
    void SubscribeNewerVersionAvailable( EventHandler<NewerVersionAvailableArgs> handler );
    void UnsubscribeNewerVersionAvailable( EventHandler<NewerVersionAvailableArgs> handler );
}
