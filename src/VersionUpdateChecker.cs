/*
 * Checks for a newer release of the program. CheckForNewerVersion starts a background request with
 * RestSharp. When the state's ira flag is set, it POSTs a JSON body with the edition and state
 * values; otherwise it sends a GET with the edition appended to the path. An unsuccessful response
 * ends the check quietly. ReportNewerVersion picks a stable or testing release according to the
 * settings, compares it with the running version, and only when it is newer sets the public
 * properties and raises the private event that handlers join through AddNewerVersionHandler.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;
using GarteVio.Data.VersionUpdate;
using GarteVio.Models.VersionUpdate;
using RestSharp;

public sealed class VersionUpdateChecker : NotifyPropertyChangedBase, IVersionUpdateViewModel, INotifyPropertyChanged
{
    private readonly SettingsProvider settingsProvider;
    private readonly IStateStore stateStore;
    private bool newerVersionAvailable;
    private readonly Version currentVersion;
    private readonly string currentVersionStr;
    private LandaraRelease newerRelease;
    private readonly string testingSuffix = StringResolver.ResolveString(-406592240);
    private readonly string edition = StringResolver.ResolveString(-406596924);

    private event EventHandler<NewerVersionAvailableArgs> NewerVersionFound;

    public VersionUpdateChecker(IStateStore stateStore, SettingsProvider settingsProvider)
    {
        this.stateStore = stateStore;
        this.settingsProvider = settingsProvider;
        currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
        currentVersionStr = CurrentVersion.Revision == 99
            ? string.Format(StringResolver.ResolveString(-406592172), CurrentVersion.Major, CurrentVersion.Minor, CurrentVersion.Build)
            : string.Format(StringResolver.ResolveString(-406592193), CurrentVersion.Major, CurrentVersion.Minor, CurrentVersion.Build, testingSuffix, CurrentVersion.Revision);
    }

    public bool IsTesting
    {
        get
        {
            // Uses the same revision test as the choice of format in the constructor, so IsTesting
            // is true exactly when the testing suffix appears in CurrentVersionStr.
            return CurrentVersion.Revision != 99;
        }
    }

    public bool NewerVersionAvailable
    {
        get
        {
            return newerVersionAvailable;
        }
        private set
        {
            SetStruct(ref newerVersionAvailable, value, null, StringResolver.ResolveString(-406596905));
        }
    }

    public Version CurrentVersion
    {
        get
        {
            return currentVersion;
        }
    }

    public string CurrentVersionStr
    {
        get
        {
            return currentVersionStr;
        }
    }

    public LandaraRelease NewerRelease
    {
        get
        {
            return newerRelease;
        }
        // Unlike NewerVersionAvailable, this setter raises no change notification.
        private set
        {
            newerRelease = value;
        }
    }

    public void CheckForNewerVersion()
    {
        // Returns at once. The request, the property changes and the event all happen on a
        // thread-pool thread, not on the caller's thread.
        Task.Run(() => CheckForNewerVersionCore());
    }

    public void AddNewerVersionHandler(EventHandler<NewerVersionAvailableArgs> handler)
    {
        NewerVersionFound += handler;
    }

    public void RemoveNewerVersionHandler(EventHandler<NewerVersionAvailableArgs> handler)
    {
        NewerVersionFound -= handler;
    }

    private void CheckForNewerVersionCore()
    {
        LandaraLatestReleaseWithChangelog latest;
        RestClient client = new RestClient(StringResolver.ResolveString(-406586742));

        // GetState is called again for each value that the request body reads.
        if (stateStore.GetState().ira)
        {
            PostVersionArgs args = new PostVersionArgs
            {
                Edition = edition,
                Email = stateStore.GetState().ird,
                LicenseDate = stateStore.GetState().irb,
                LocalDate = DateTime.Now
            };
            IRestRequest request = new RestRequest(StringResolver.ResolveString(-406596885))
                .AddHeader(StringResolver.ResolveString(-406586681), StringResolver.ResolveString(-406586680))
                .AddHeader(StringResolver.ResolveString(-406586653), StringResolver.ResolveString(-406586627))
                .AddJsonBody(args);
            IRestResponse<LandaraLatestReleaseWithChangelog> response = client.Post<LandaraLatestReleaseWithChangelog>(request);
            // When the response is unsuccessful, the method returns without reporting, so
            // NewerVersionAvailable and NewerRelease keep their earlier values.
            if (!response.IsSuccessful)
            {
                return;
            }
            latest = response.Data;
        }
        else
        {
            IRestRequest request = new RestRequest(StringResolver.ResolveString(-406597115) + edition)
                .AddHeader(StringResolver.ResolveString(-406586653), StringResolver.ResolveString(-406586627));
            IRestResponse<LandaraLatestReleaseWithChangelog> response = client.Get<LandaraLatestReleaseWithChangelog>(request);
            if (!response.IsSuccessful)
            {
                return;
            }
            latest = response.Data;
        }

        ReportNewerVersion(latest);
    }

    public void ReportNewerVersion(LandaraLatestReleaseWithChangelog latest)
    {
        // Settings are read after the request has finished, so a Disabled setting drops a result
        // that has already been fetched.
        if (settingsProvider.GetSettings().CheckForUpdates == VersionUpdateCheckType.Disabled)
        {
            return;
        }

        // The testing release is used only with StableAndTesting and when the response has one.
        // For example, StableAndTesting with Testing null falls back to Stable, and every other
        // setting uses Stable.
        LandaraRelease release = settingsProvider.GetSettings().CheckForUpdates == VersionUpdateCheckType.StableAndTesting && latest.Testing != null
            ? latest.Testing.Release
            : latest.Stable.Release;
        // The current version is parsed from CurrentVersionStr, so a testing build is compared
        // with its suffix and revision included.
        LandaraVersion current = new LandaraVersion(CurrentVersionStr);
        // Only a release that compares strictly newer continues. An equal version or an older one
        // ends the check here.
        if (release.Version.CompareTo(current) <= 0)
        {
            return;
        }

        // The flag and the release are set before the event fires, so handlers can already read
        // NewerRelease. This class never sets the flag back to false.
        NewerVersionAvailable = true;
        NewerRelease = release;
        // With no handlers added, the null-conditional call skips raising the event.
        NewerVersionFound?.Invoke(this, new NewerVersionAvailableArgs
        {
            CurrentVersionStr = CurrentVersionStr,
            NewerVersionStr = release.Version.VersionStr
        });
    }
}
