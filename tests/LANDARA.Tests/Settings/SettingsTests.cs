using GarteVio.Data.Settings;
using GarteVio.Models.VersionUpdate;
using Newtonsoft.Json;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void Settings_WrittenAsTheStoreWritesThem_ReadBackTheSame()
    {
        var settings = new AppSettings
        {
            Language = "Deutsch",
            Skin = SkinEnum.Garlelix,
            RenderMode = AppRenderMode.Software,
            CheckForUpdates = VersionUpdateCheckType.StableAndTesting,
            WindowWidth = 1200,
            LicenseExpirationWarningLastDisplay = 7
        };

        var json = JsonConvert.SerializeObject(settings, Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        var read = JsonConvert.DeserializeObject<AppSettings>(json);

        Assert.Equal("Deutsch", read.Language);
        Assert.Equal(SkinEnum.Garlelix, read.Skin);
        Assert.Equal(AppRenderMode.Software, read.RenderMode);
        Assert.Equal(VersionUpdateCheckType.StableAndTesting, read.CheckForUpdates);
        Assert.Equal(1200, read.WindowWidth);
        Assert.Equal(7, read.LicenseExpirationWarningLastDisplay);
        Assert.Contains("\"StableAndTesting\"", json);
    }
}
