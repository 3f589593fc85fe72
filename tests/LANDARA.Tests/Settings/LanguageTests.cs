using System.IO;
using Xunit;

public class LanguageTests
{
    static LanguageTests()
    {
        Write("English", "<language>en</language><language>en-US</language>",
            "<resource key=\"TranslatorKeyLanguage\">Language</resource><resource key=\"TranslatorKeyStopOnError\">Stop on  error</resource>");
        Write("Deutsch", "<language>de-DE</language>", "<resource key=\"TranslatorKeyLanguage\">Sprache</resource>");
    }

    private static void Write(string title, string languages, string resources)
    {
        File.WriteAllText(Path.Combine(ProgramHome.Directory_, title + ".Occtd.bin"),
            "<translation><description title=\"" + (title == "English" ? Strings.DefaultLanguage : title) + "\"/><languages>" + languages + "</languages><resources>" + resources + "</resources></translation>");
    }

    [Fact]
    public void Language_Switched_LabelsFollow()
    {
        var settings = new HeldSettings();
        settings.GetSettings().Language = Strings.DefaultLanguage;
        var localizer = new LanguageManager(settings);
        var changes = 0;
        localizer.PropertyChanged += (s, e) => changes++;

        localizer.SetLanguage("Deutsch");

        Assert.Equal("Sprache", localizer["TranslatorKeyLanguage"]);
        Assert.Equal("de", localizer.CurrentTwoLetterLanguageCode);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void Languages_ListAutomaticFirst_AndFallBackToTheDefaultPack()
    {
        var settings = new HeldSettings();
        settings.GetSettings().Language = "Deutsch";
        var localizer = new LanguageManager(settings);

        Assert.Equal(new[] { "*", Strings.DefaultLanguage, "Deutsch" }, localizer.Languages);
        Assert.Equal("Stop on error", localizer["TranslatorKeyStopOnError"]);

        localizer.SetLanguage("Klingon");
        Assert.Equal("Language", localizer["TranslatorKeyLanguage"]);
        Assert.Equal("en", localizer.CurrentTwoLetterLanguageCode);
    }
}
