/*
 * Holds the current license state and tries to refresh it from an online service. The constructor
 * first applies the resource store to this instance, then returns unless isLoaded is true, and
 * otherwise, by the state's LastUpdated, activates at once, skips, or starts a background
 * activation. CheckLicenseOnline posts the serial number and keeps the reply only if the call and
 * the returned result succeed and the license is available and newer than the current one. It then
 * writes the contents to a file next to the entry assembly, replaces the state and applies the
 * store again.
 */
using System;
using System.IO;
using System.Media;
using System.Reflection;
using System.Threading.Tasks;
using GarteVio.Dto.Licensing;
using RestSharp;

public sealed class LicenseChecker : IStateStore
{
    private readonly string directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

    private bool isLoaded;

    private ProxyHandle state = new ProxyHandle();

    public LicenseChecker()
    {
        Initialize();
        if (!isLoaded)
            return;

        // A LastUpdated in the past triggers a synchronous online check that blocks the
        // constructor.
        if (GetState().LastUpdated < DateTime.Now)
        {
            CheckLicenseOnline();
            return;
        }

        // LastUpdated is now or later here: 20 days ahead returns with no check, and 10 days ahead
        // starts the background check.
        if ((GetState().LastUpdated - DateTime.Now).TotalDays > 15)
            return;

        // The returned task is not awaited; CheckLicenseOnline catches its own exceptions.
        CheckLicenseInBackground();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ProxyHandle GetState()
    {
        return state;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetState(ProxyHandle value)
    {
        state = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool HasState()
    {
        // Returns true when there is no state or the state is not available.
        return GetState() == null || !GetState().IsAvailable;
    }

    private void Initialize()
    {
        // Initialize and OnSuccessChallenge make the same call, passing this instance to the
        // store.
        ResourceLoader.GetStore().Apply(ResourceLoader.GetResourceStream(), string.Empty, new object[] { this });
    }

    private void OnSuccessChallenge()
    {
        ResourceLoader.GetStore().Apply(ResourceLoader.GetResourceStream(), string.Empty, new object[] { this });
    }

    /// <summary>
    ///     Try to activate the license online without hindering the UI
    /// </summary>
    private Task CheckLicenseInBackground()
    {
        return Task.Run(CheckLicenseOnline);
    }

    /// <summary>
    ///     Activate the license synchronously
    /// </summary>
    public void CheckLicenseOnline()
    {
        // Network, parsing, file and store failures are all swallowed, so the earlier state stays
        // unless SetState has already run.
        try
        {
            var client = new RestClient(StringResolver.ResolveString(-406586742));
            var request = new RestRequest(StringResolver.ResolveString(-406586708))
                .AddHeader(StringResolver.ResolveString(-406586681), StringResolver.ResolveString(-406586680))
                .AddHeader(StringResolver.ResolveString(-406586653), StringResolver.ResolveString(-406586627))
                .AddJsonBody(GetState().SerialNumber);

            var response = client.Post<LandaraLicenseResultDto>(request);
            if (!response.IsSuccessful)
                return;

            var result = response.Data;
            if (!result.IsSuccessful)
                return;

            var activatedLicense = new ProxyHandle(string.Empty, result.Contents);
            // Only a license that is available and strictly newer is kept; an equal LastUpdated is
            // ignored.
            if (!activatedLicense.IsAvailable || activatedLicense.LastUpdated <= GetState().LastUpdated)
                return;

            // The file name comes from a format applied to the new license's LastUpdated, and the
            // file is saved in the entry assembly's directory.
            var file = string.Format(StringResolver.ResolveString(-406586879), activatedLicense.LastUpdated);
            File.WriteAllText(Path.Combine(directory, file), result.Contents);

            // The new state keeps the bare file name, not the combined path, along with the
            // contents.
            SetState(new ProxyHandle(file, result.Contents));

            OnSuccessChallenge();
        }
        catch
        {
            // ignored
        }
    }
}
