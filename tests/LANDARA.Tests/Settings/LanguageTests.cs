/*
 * Checks the localizer: the shipped default pack, switching to a German pack written into the
 * program folder, rows of the CPU and power supply results following a switch, and falling back to
 * the default pack. Tests that need the pack write Deutsch.Occtd.bin next to the program, and
 * Dispose deletes it after every test. File.Delete does not fail on a missing file, so this is
 * harmless for tests that never wrote the pack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using Xunit;

public class LanguageTests : IDisposable
{
    private static readonly string Deutsch = Path.Combine(ProgramHome.Directory_, "Deutsch.Occtd.bin");

    private static void WriteDeutsch()
    {
        // The second resource contains a double space; the switch test expects it read back with a
        // single space.
        File.WriteAllText(Deutsch, "<translation><description title=\"Deutsch\"/><languages><language>de-DE</language></languages><resources>" +
            "<resource key=\"TranslatorKeyLanguage\">Sprache</resource><resource key=\"TranslatorKeyStopOnError\">Bei  Fehler anhalten</resource></resources></translation>");
    }

    public void Dispose() => File.Delete(Deutsch);

    private static ILocalizer CreateLocalizer(string language)
    {
        var container = StabilityTestModelTests.CreateContainer();
        container.GetInstance<SettingsProvider>().GetSettings().Language = language;
        return container.GetInstance<ILocalizer>();
    }

    [Fact]
    public void The_shipped_default_pack_translates_labels_hidden_keys_and_the_memory_benchmark_result()
    {
        var container = StabilityTestModelTests.CreateContainer();
        var localizer = container.GetInstance<ILocalizer>();

        // The list starts with "*", the automatic choice, followed by the default pack.
        Assert.Equal(new[] { "*", Strings.DefaultLanguage }, localizer.Languages);
        Assert.Equal("Language", localizer["TranslatorKeyLanguage"]);
        Assert.Equal("-406620137", localizer["-406620137"]);
        // The line is built from the common "test-control-score" template with the translated
        // Write name and 51000 formatted as hundredths.
        var result = container.GetInstance<ModelFactory>().CreateFormattedLogLine(TimeSpan.Zero, TestLogLineType.Info, "common", "test-control-score",
            new object[] { localizer[MemoryBenchmarkType.Write.GetDisplayName()], ValueFormatter.FormatHundredths(51000) });
        Assert.Equal("Benchmark / Write: score " + ValueFormatter.FormatHundredths(51000), result.LineStr);
    }

    [Fact]
    public void Language_Switched_LabelsFollow()
    {
        WriteDeutsch();
        var localizer = CreateLocalizer(Strings.DefaultLanguage);
        var changes = 0;
        // Counts PropertyChanged events; one switch must raise exactly one.
        localizer.PropertyChanged += (s, e) => changes++;

        localizer.SetLanguage("Deutsch");

        Assert.Equal("Sprache", localizer["TranslatorKeyLanguage"]);
        Assert.Equal("Bei Fehler anhalten", localizer["TranslatorKeyStopOnError"]);
        Assert.Equal("de", localizer.CurrentTwoLetterLanguageCode);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void Language_Switched_TheInstructionSetRowsOfTheCpuAndPowerSupplyResultsFollow()
    {
        File.WriteAllText(Deutsch, "<translation><description title=\"Deutsch\"/><languages><language>de-DE</language></languages><resources>" +
            "<resource key=\"1375900488\">SSE (de)</resource><resource key=\"PowerSupplySummary_InstructionSet_Sse\">SSE (de)</resource></resources></translation>");
        var container = StabilityTestModelTests.CreateContainer();
        var localizer = container.GetInstance<ILocalizer>();
        var cpuResult = new CpuLandaraTestViewModel(localizer);
        cpuResult.Update(new CpuLandaraTestResult());
        var powerSupplyResult = new CpuInstructionSetViewModel(container.GetInstance<IRepositoryFactory>(), localizer);
        powerSupplyResult.SetResult(new PowerSupplyTestResult());
        var shown = new List<string>();
        // A handler on the first row of each result records its Value every time it changes.
        foreach (var row in new[] { cpuResult.Properties[0], powerSupplyResult.Properties[0] })
        {
            row.PropertyChanged += (s, e) => shown.Add(row.Value);
        }

        localizer.SetLanguage("Deutsch");

        // Each row must update exactly once, to the German SSE text.
        Assert.Equal(new[] { "SSE (de)", "SSE (de)" }, shown);
    }

    [Fact]
    public void Languages_ListAutomaticFirst_AndFallBackToTheDefaultPack()
    {
        WriteDeutsch();
        var localizer = CreateLocalizer("Deutsch");

        Assert.Equal(new[] { "*", Strings.DefaultLanguage, "Deutsch" }, localizer.Languages);
        // The German pack has no TranslatorKeyEnabled, so the text comes from the default pack.
        Assert.Equal("Enabled", localizer["TranslatorKeyEnabled"]);
        // A key found in neither pack throws KeyNotFoundException.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => localizer["NoSuchKey"]);

        // An unknown language name falls back to the default pack, with the two-letter code "en".
        localizer.SetLanguage("Klingon");
        Assert.Equal("Language", localizer["TranslatorKeyLanguage"]);
        Assert.Equal("en", localizer.CurrentTwoLetterLanguageCode);
    }
}
