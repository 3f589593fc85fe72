/*
 * Checks how StabilityCertificateViewModel takes its level, duration, logo and description from a
 * ScheduleConfigViewModel, and how the stabilityCertificate command-line verb sets a level. The
 * view models get null for two constructor arguments and a private Localizer that needs no
 * translation pack.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GarteVio.Models.StabilityCertificate;
using Xunit;

public class StabilityCertificateTests
{
    [Fact]
    public void LevelIsChosenFromTheScheduleEntryOfItsType_WithItsDurationAndEmbeddedImage()
    {
        var schedule = new ScheduleConfigViewModel(null, null, new CommandLineHandler(new string[0]));
        // Only the Memory entry is raised to Gold, so Update must pick the entry whose type
        // matches the type it is given.
        schedule.StabilityCertificateConfigs.Single(c => c.GetCertificateType() == StabilityCertificateType.Memory).SetCertificateLevel(StabilityCertificateLevel.Gold);
        var certificate = new StabilityCertificateViewModel(new Localizer(), null, new CommandLineHandler(new string[0]));

        certificate.Update(schedule, StabilityCertificateType.Memory);

        Assert.Equal(StabilityCertificateLevel.Gold, certificate.Level);
        // Only the leading "6 " of the Gold duration is checked.
        Assert.StartsWith("6 ", certificate.DurationStr);
        Assert.Equal("LANDARA.LOGO.Certificates.GOLD.png", certificate.LogoImageSource);
        // The logo path is an embedded resource name, and it must load.
        Assert.NotNull(EmbeddedResourceHelper.LoadEmbeddedResource(certificate.LogoImageSource));
    }

    [Fact]
    public void CertificateVerbSetsTheLevelOfItsTypeOnly_AndTheEntryKeepsIt()
    {
        // The schedule and both view models share one handler, so the verb's --type=Cpu and
        // --level=Platinum must touch the Cpu entry only; Gpu keeps Bronze.
        var options = new CommandLineHandler(new[] { "stabilityCertificate", "--type=Cpu", "--level=Platinum" });
        var schedule = new ScheduleConfigViewModel(null, null, options);
        var cpu = new StabilityCertificateViewModel(new Localizer(), null, options);
        var gpu = new StabilityCertificateViewModel(new Localizer(), null, options);

        cpu.Update(schedule, StabilityCertificateType.Cpu);
        gpu.Update(schedule, StabilityCertificateType.Gpu);

        Assert.Equal(StabilityCertificateLevel.Platinum, cpu.Level);
        // The level is written back into the schedule's Cpu entry, not only shown on the view
        // model.
        Assert.Equal(StabilityCertificateLevel.Platinum, schedule.StabilityCertificateConfigs.Single(c => c.GetCertificateType() == StabilityCertificateType.Cpu).GetCertificateLevel());
        Assert.Equal(StabilityCertificateLevel.Bronze, gpu.Level);
    }

    [Fact]
    public void DescriptionIsEmptyOnlyForNoCertificateAndGpu()
    {
        var schedule = new ScheduleConfigViewModel(null, null, new CommandLineHandler(new string[0]));
        var certificate = new StabilityCertificateViewModel(new Localizer(), null, new CommandLineHandler(new string[0]));
        certificate.Update(schedule, StabilityCertificateType.Cpu);

        // The type changes after Update, so Description has to follow the schedule: empty for None
        // and Gpu, not empty for Cpu.
        foreach (var type in new[] { StabilityCertificateType.None, StabilityCertificateType.Gpu, StabilityCertificateType.Cpu })
        {
            schedule.StabilityCertificateType = type;
            Assert.Equal(type != StabilityCertificateType.Cpu, certificate.Description.Length == 0);
        }
    }

    private sealed class Localizer : ILocalizer
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public List<string> Languages => new List<string>();
        public List<string> LanguageCodes => new List<string>();
        public string CurrentTwoLetterLanguageCode => "en";
        public void SetLanguage(string languageCode) { }
        /// <summary>
        /// The indexer appends "{0}" to the key, so a string.Format call on the result still has a
        /// slot for its argument.
        /// </summary>
        public string this[string key] => key + "{0}";
        public string GetLocalizedString(string key) => key;
    }
}
