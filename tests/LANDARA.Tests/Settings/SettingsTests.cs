/*
 * Round-trips settings through JsonSettingsStore. The store finds its file through a --config
 * option on a CommandLineHandler. It starts from defaults because the file holds a JSON null. Four
 * values are then changed and saved, and the file is read back directly with Json.NET. The last
 * check shows that the update choice is written as its enum name, not as a number.
 */
using System.IO;
using GarteVio.Data.Settings;
using GarteVio.Models.VersionUpdate;
using Newtonsoft.Json;
using Xunit;

public class SettingsTests
{
    // A file that holds no settings is the one load that skips the validation, which needs WPF.
    [Fact]
    public void Settings_SavedToTheConfigFile_ReadBackTheSame()
    {
        // Forces the ProgramHome setup before any settings code runs.
        var _ = ProgramHome.Directory_;
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "null");
        var store = new JsonSettingsStore(new CommandLineHandler(new[] { "default", "--config=" + path }));
        Assert.True(store.GetUsingDefaults());

        store.GetSettings().Language = "Deutsch";
        store.GetSettings().Skin = SkinEnum.Garlelix;
        store.GetSettings().CheckForUpdates = VersionUpdateCheckType.StableAndTesting;
        store.GetSettings().LicenseExpirationWarningLastDisplay = 7;
        store.Save();

        var json = File.ReadAllText(path);
        var read = JsonConvert.DeserializeObject<AppSettings>(json);
        Assert.Equal("Deutsch", read.Language);
        Assert.Equal(SkinEnum.Garlelix, read.Skin);
        Assert.Equal(VersionUpdateCheckType.StableAndTesting, read.CheckForUpdates);
        Assert.Equal(7, read.LicenseExpirationWarningLastDisplay);
        Assert.Contains("\"StableAndTesting\"", json);
    }
}
