/*
 * Drives an in-app update. The update command picks a save path beside the running executable from
 * the newer release's file name and starts an asynchronous download through one shared web client.
 * Progress events update DownloadProgress on the UI thread. The completion handler checks the
 * path, an optional SHA-256 checksum and the client's cancel and error status, deleting the file
 * and setting Error on failure. On success it unpacks an embedded updater archive into a temp
 * folder, launches the updater with the executable and archive paths, and ends the process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Input;
using GarteVio.Data.VersionUpdate;

public sealed class UpdateViewModel : NotifyPropertyChangedBase, IUpdateViewModel {
    private readonly ILocalizer localisationService;
    private readonly IVersionUpdateViewModel versionUpdateService;
    /// <summary>
    /// A single client is used for the view model's lifetime; its handlers are attached once in the
    /// constructor and serve every download.
    /// </summary>
    private readonly CookieAwareWebClient wc;
    private ICommand _autoUpdateCommand;
    private ICommand _openBrowserCommand;

    public UpdateViewModel(ILocalizer localisationService,
        IVersionUpdateViewModel versionUpdateService) {
        this.localisationService = localisationService;
        this.versionUpdateService = versionUpdateService;
        wc = new CookieAwareWebClient();
        wc.DownloadProgressChanged += WebClientDownloadProgressChanged;
        wc.DownloadFileCompleted += WebClientDownloadFileCompleted;
        localisationService.PropertyChanged += LocalisationServiceOnPropertyChanged;

        AutoUpdateCommand = new RelayCommand(DoAutoUpdate);
        OpenBrowserCommand = new RelayCommand(context => Process.Start(StringResolver.ResolveString(-406667850)));
    }

    public ICommand OpenBrowserCommand {
        get { return _openBrowserCommand; }
        private set { _openBrowserCommand = value; }
    }

    public ICommand AutoUpdateCommand {
        get { return _autoUpdateCommand; }
        private set { _autoUpdateCommand = value; }
    }

    public bool AutoUpdateCapable {
        get { return true; }
    }

    public string TitleLabel {
        get { return localisationService["dialog_autoupdate_title"]; }
    }

    public string VersionLabel {
        // With no newer release the ?. operator yields null, which concatenation treats as empty,
        // so the label then starts with a space.
        get { return versionUpdateService.NewerRelease?.Version.VersionStr + " " + localisationService["dialog_autoupdate_title"]; }
    }

    public string SolronorLabel {
        get { return localisationService["dialog_autoupdate_solronor_available"]; }
    }

    public string DownloadingLabel {
        get { return localisationService["dialog_autoupdate_downloading"]; }
    }

    public string VersionUpdateButtonText {
        get { return localisationService["dialog_autoupdate_update_button"]; }
    }

    private bool _isDownloadInProgress;
    private int _downloadProgress;

    public bool IsDownloadInProgress {
        get { return _isDownloadInProgress; }
        set { SetStruct(ref _isDownloadInProgress, value, null, StringResolver.ResolveString(-406667948)); }
    }

    public int DownloadProgress {
        get { return _downloadProgress; }
        set { SetStruct(ref _downloadProgress, value, null, StringResolver.ResolveString(-406667925)); }
    }

    private bool _hasError;
    private string _error;

    public bool HasError {
        get { return _hasError; }
        set { SetStruct(ref _hasError, value, null, StringResolver.ResolveString(-406629662)); }
    }

    public string Error {
        get { return _error; }
        set { SetField(ref _error, value, null, StringResolver.ResolveString(-406629643)); }
    }

    private void WebClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
        IsDownloadInProgress = false;
        string zip;
        var tempDirectory = Path.Combine(Path.GetTempPath(), "LANDARA");
        var extractDirectory = Path.Combine(tempDirectory, "ExtractedFiles");
        var path = Assembly.GetEntryAssembly().Location;
        // The save path is recomputed from NewerRelease rather than stored, and it is null when
        // the file name is empty or resolves outside the application folder.
        zip = GetDownloadPath();
        if (zip == null) {
            HasError = true;
            Error = localisationService["dialog_autoupdate_download_incomplete"];
            return;
        }

        // Both paths are wrapped in double quotes so paths with spaces reach the updater as two
        // arguments.
        var args = "\"" + path + "\" \"" + zip + "\"";

        // Checking the archive checksum (if any)
        if (!string.IsNullOrEmpty(versionUpdateService.NewerRelease.Checksum)) {
            var sum = ComputeFileChecksum(zip);
            if (sum != versionUpdateService.NewerRelease.Checksum) {
                HasError = true;
                Error = localisationService["dialog_autoupdate_download_incomplete"];
                var log = new StreamWriter(StringResolver.ResolveString(-406667579));
                if (e.Error != null) {
                    log.WriteLine(string.Format("WebClientError: {0}", e.Error));
                }

                log.WriteLine("File Checksum: " + sum);
                log.WriteLine("Remote Checksum: " + versionUpdateService.NewerRelease.Checksum);
                if (!File.Exists(zip)) {
                    log.WriteLine("File doesn't exist");
                }
                else {
                    log.WriteLine(string.Format("File size: {0} bytes", new FileInfo(zip).Length));
                }

                log.Close();

                // Removing the incomplete geninstall archive
                if (File.Exists(zip)) {
                    File.Delete(zip);
                }

                return;
            }
        }

        // This check runs after the checksum, so when the release has no checksum it is the only
        // test of the download.
        if (e.Cancelled || e.Error != null) {
            HasError = true;
            Error = localisationService["dialog_autoupdate_download_incomplete"];
            if (File.Exists(zip)) {
                File.Delete(zip);
            }

            return;
        }

        // CreateDirectory does nothing if the folder already exists, so repeated updates reuse it.
        Directory.CreateDirectory(extractDirectory);
        ExtractFromAssemblyResource(EmbeddedResourceHelper.LoadEmbeddedResource(StringResolver.ResolveString(-406667680)), extractDirectory);

        var process = new ProcessRunner(Path.Combine(extractDirectory, "LANDARA.FileUpdater.exe"), args, true, false);
        process.Start(ProcessPriorityClass.Normal);
        // The process ends with exit code 0 straight after the updater starts; nothing after this
        // line runs.
        Environment.Exit(0);
    }

    private void WebClientDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
        // The handler may not run on the UI thread, so the bound property is set through the UI
        // dispatcher.
        UiDispatcher.RunOnUiThread(() => DownloadProgress = e.ProgressPercentage);
    }

    /// <summary>
    /// Writes each entry to the destination folder under its FullName. File.Create overwrites any
    /// existing file of that name, so files left by an earlier update are replaced.
    /// </summary>
    private static void ExtractFromAssemblyResource(byte[] input, string destination) {
        var stream = new MemoryStream(input);
        var archive = new ZipArchive(stream);
        foreach (var entry in archive.Entries) {
            if (!Directory.Exists(destination)) {
                Directory.CreateDirectory(destination);
            }

            var input_stream = entry.Open();
            using (var output_stream = File.Create(Path.Combine(destination, entry.FullName))) {
                input_stream.CopyTo(output_stream);
            }
        }
    }

    /// <summary>
    /// Returns the SHA-256 hash as uppercase hex without separators: BitConverter gives "AB-CD-…",
    /// which becomes "ABCD…", 64 characters in all. A missing file gives an empty string, and
    /// FileShare.ReadWrite allows reading while another handle still has the file open.
    /// </summary>
    private static string ComputeFileChecksum(string path) {
        if (!File.Exists(path)) {
            return string.Empty;
        }

        using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite,
            bufferSize: 16 * 1024 * 1024)) {
            using (var bs = new SHA256Managed()) {
                var hashBytes = bs.ComputeHash(fs);
                return BitConverter.ToString(hashBytes).Replace("-", String.Empty);
            }
        }
    }

    private void LocalisationServiceOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
        RaisePropertyChanged2(string.Empty);
    }

    private string GetDownloadPath() {
        var directory = Path.GetFullPath(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
        var fileName = versionUpdateService.NewerRelease.Filename;
        if (string.IsNullOrEmpty(fileName)) {
            return null;
        }

        var fullPath = Path.GetFullPath(Path.Combine(directory, fileName));
        if (!string.Equals(Path.GetDirectoryName(fullPath), directory.TrimEnd(Path.DirectorySeparatorChar),
                StringComparison.OrdinalIgnoreCase)
            && !string.Equals(Path.GetDirectoryName(fullPath), directory, StringComparison.OrdinalIgnoreCase)) {
            return null;
        }

        return fullPath;
    }

    /// <summary>
    /// The save path is validated before anything starts, so a bad file name sets the error without
    /// a download. Releases whose type is not Stable get a "?devBuild" query appended to the
    /// download address.
    /// </summary>
    private void DoAutoUpdate(object context) {
        var savePath = GetDownloadPath();
        if (savePath == null) {
            HasError = true;
            Error = localisationService["dialog_autoupdate_download_incomplete"];
            return;
        }

        IsDownloadInProgress = true;
        var dlAddress = StringResolver.ResolveString(-406667362);
        if (versionUpdateService.NewerRelease.Version.Type != LandaraReleaseType.Stable) {
            dlAddress += "?devBuild";
        }

        // Returns at once; the outcome arrives later through WebClientDownloadFileCompleted.
        wc.DownloadFileAsync(
            // Param1 = Link of file
            new Uri(dlAddress),
            // Param2 = Path to save
            savePath);
    }
}
