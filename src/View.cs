/*
 * Offers an available update and installs it. The AutoUpdate command downloads the release file
 * next to the running executable, and progress is pushed through the UI dispatcher. On completion
 * the file's SHA-256 must equal the release checksum. On a match, an embedded updater archive is
 * unpacked under the temp folder and started, and the application exits. On a mismatch, an error
 * is shown, details go to a log and the download is deleted. Labels come from the localization
 * service and refresh together when it reports a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using GarteVio.Data.VersionUpdate;

public sealed class AutoUpdateViewModel : ViewModelBase, IAutoUpdateViewModel, INotifyPropertyChanged
{
    private readonly ILocalizationService _localizationService;
    private readonly IVersionUpdater _updateService;
    private readonly CookieWebClient _webClient;

    public AutoUpdateViewModel(ILocalizationService localizationService, IVersionUpdater updateService)
    {
        this._localizationService = localizationService;
        this._updateService = updateService;

        this._webClient = new CookieWebClient();
        this._webClient.DownloadProgressChanged += (_, e) =>
        {
            // The progress property is set through UiDispatcher.ekd rather than directly inside
            // the web client's event.
            UiDispatcher.ekd(() => this.DownloadProgress = e.ProgressPercentage);
        };

        this._webClient.DownloadFileCompleted += (_, e) =>
        {
            this.IsDownloadInProgress = false;

            string occproot = Path.Combine(Path.GetTempPath(), "occp_temp");
            string autoupdater = Path.Combine(occproot, "occp_update.exe");
            string filenameOfOccpToUpdate = Assembly.GetEntryAssembly().Location;
            string fullpathForTemporaryDownloadOfOccp = GetDownloadPath(this._updateService.NewerRelease.Filename);
            if (fullpathForTemporaryDownloadOfOccp == null)
            {
                this.HasError = true;
                this.Error = this._localizationService["Global.Update.Error.Invalid"];
                return;
            }
            string parameters = $"\"{filenameOfOccpToUpdate}\" \"{fullpathForTemporaryDownloadOfOccp}\"";

            // A failed or cancelled download leaves a missing or different file, so it ends in the
            // mismatch branch, where e.Error is logged; a missing file hashes to an empty string.
            string sha256 = GetSha256(fullpathForTemporaryDownloadOfOccp);
            // The computed hash is upper-case hex without dashes, and != compares
            // case-sensitively, so the stored checksum must use that form; an empty checksum is
            // always rejected.
            if (string.IsNullOrEmpty(this._updateService.NewerRelease.Checksum) || sha256 != this._updateService.NewerRelease.Checksum)
            {
                this.HasError = true;
                this.Error = this._localizationService["Global.Update.Error.Invalid"];

                // Written relative to the current working directory, replacing any earlier log of
                // that name.
                using (var sr = new StreamWriter("occp_debug.log"))
                {
                    if (e.Error != null)
                        sr.WriteLine(string.Format("Exception occured: {0}", e.Error));
                    sr.WriteLine("Calculated checksum: " + sha256);
                    sr.WriteLine("Expected checksum: " + this._updateService.NewerRelease.Checksum);
                    if (!File.Exists(fullpathForTemporaryDownloadOfOccp))
                        sr.WriteLine("Downloaded update does not exist");
                    else
                        sr.WriteLine($"Downloaded update is size {new FileInfo(fullpathForTemporaryDownloadOfOccp).Length}");
                    sr.Close();
                }

                if (File.Exists(fullpathForTemporaryDownloadOfOccp)) File.Delete(fullpathForTemporaryDownloadOfOccp);
                return;
            }

            // autoupdater already ends in occp_update.exe, so this creates a folder of that name,
            // and the launcher is then expected at occp_update.exe inside it.
            Directory.CreateDirectory(autoupdater);
            ExtractZipToDirectory(EmbeddedResources.LoadEmbeddedResource("Resources/Files/Zip/AUTOUPDATER.zip"), autoupdater);
            ProcessRunner updaterProcess = new ProcessRunner(Path.Combine(autoupdater, "occp_update.exe"), parameters, true, false);
            updaterProcess.Start(ProcessPriorityClass.Normal);

            // Exits right after starting the updater, which is passed the quoted path of the
            // running executable and of the verified download.
            Environment.Exit(0);
        };

        this._localizationService.PropertyChanged += LocalizationService_PropertyChanged;

        this.AutoUpdateCommand = new RelayCommand(this.AutoUpdate);
        this.OpenBrowserCommand = new RelayCommand(_ => Process.Start(ResourceStrings.GetString(1375982441)));
    }

    public ICommand OpenBrowserCommand { get; private set; }

    public ICommand AutoUpdateCommand { get; private set; }

    public bool AutoUpdateCapable => true;

    public string TitleLabel => this._localizationService["Global.UpdateAvailable"];

    /// <summary>
    /// With no newer release the version part is null, so the label starts with a space.
    /// </summary>
    public string VersionLabel => this._updateService.NewerRelease?.Version.VersionStr + " " + this._localizationService["Global.UpdateAvailable"];

    public string SolronorLabel => this._localizationService["Global.Update.Information"];

    public string DownloadingLabel => this._localizationService["Global.Update.Downloading"];

    public string VersionUpdateButtonText => this._localizationService["Global.Update.Button"];

    private bool _isDownloadInProgress;
    public bool IsDownloadInProgress
    {
        get => this._isDownloadInProgress;
        set => this.SetPropertyOnChange(ref this._isDownloadInProgress, value);
    }

    private int _downloadProgress;
    public int DownloadProgress
    {
        get => this._downloadProgress;
        set => this.SetPropertyOnChange(ref this._downloadProgress, value);
    }

    private bool _hasError;
    public bool HasError
    {
        get => this._hasError;
        set => this.SetPropertyOnChange(ref this._hasError, value);
    }

    private string _error;
    public string Error
    {
        get => this._error;
        set => this.SetProperty(ref this._error, value);
    }

    private static void ExtractZipToDirectory(byte[] zipContent, string directory)
    {
        using (var zipInputStream = new MemoryStream(zipContent))
        using (var zipArchive = new System.IO.Compression.ZipArchive(zipInputStream))
        {
            foreach (var entry in zipArchive.Entries)
            {
                if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
                var stream = entry.Open();
                // Entries are written flat under their FullName, and File.Create overwrites
                // existing files.
                using (var fileStream = File.Create(Path.Combine(directory, entry.FullName)))
                {
                    stream.CopyTo(fileStream);
                }
            }
        }
    }

    private void AutoUpdate(object _)
    {
        string downloadPath = GetDownloadPath(this._updateService.NewerRelease.Filename);
        if (downloadPath == null)
        {
            this.HasError = true;
            this.Error = this._localizationService["Global.Update.Error.Invalid"];
            return;
        }

        this.IsDownloadInProgress = true;

        var updateUrl = ResourceStrings.GetString(1375981937);
        // Any release type other than Stable gets an extra resource suffix appended to the URL.
        if (this._updateService.NewerRelease.Version.Type != LandaraReleaseType.Stable)
            updateUrl += ResourceStrings.GetString(1375982001);

        // Returns at once; progress and completion arrive through the handlers set up in the
        // constructor.
        this._webClient.DownloadFileAsync(new Uri(updateUrl), downloadPath);
    }

    private static string GetDownloadPath(string filename)
    {
        // Rejects empty names, the dot entries and any invalid file name character, which on
        // Windows includes both path separators, so the result stays in the executable's folder;
        // for example 'update.zip' maps into that folder while 'x/y.zip' returns null.
        if (string.IsNullOrEmpty(filename) || filename == "." || filename == ".." || filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            return null;

        return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), filename);
    }

    private static string GetSha256(string filename)
    {
        if (!File.Exists(filename)) return string.Empty;
        // Reads with a 16 MiB buffer and FileShare.ReadWrite, so the file opens even while another
        // handle has it open for writing.
        using (var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 16777216))
        using (var sha256 = new System.Security.Cryptography.SHA256Managed())
        {
            var hash = sha256.ComputeHash(fileStream);
            return BitConverter.ToString(hash).Replace("-", string.Empty);
        }
    }

    private void LocalizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty name makes every label binding re-read its localized text.
        this.OnPropertyChanged(string.Empty);
    }
}

public static class EmbeddedResources
{
    public static List<string> ListEmbeddedResources(string name)
    {
        // A case-insensitive suffix match, so a bare file name finds a resource whatever prefix
        // its manifest name has.
        return Assembly.GetExecutingAssembly().GetManifestResourceNames()
            .Where(r => r.EndsWith(name,StringComparison.OrdinalIgnoreCase)).ToList();
    }

    public static byte[] LoadEmbeddedResource(string name)
    {
        // Takes the first suffix match; returns null when none matches or no stream opens,
        // otherwise a full copy of the resource bytes.
        string resource = Assembly.GetExecutingAssembly().GetManifestResourceNames().FirstOrDefault(r => r.EndsWith(name,StringComparison.OrdinalIgnoreCase));
        if (string.IsNullOrWhiteSpace(resource)) return null;

        using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
        {
            if (resourceStream == null) return null;
            MemoryStream memoryStream = new MemoryStream();
            resourceStream.CopyTo(memoryStream);
            return memoryStream.ToArray();
        }
    }
}
