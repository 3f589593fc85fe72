/*
 * Presents one stability-certificate entry of a schedule. Update attaches a schedule and a
 * certificate type, finds that type's CertificateInfo and copies its level. When the program runs
 * in stability-certificate command-line mode for the same type, the command-line level replaces
 * the copied one. The level drives the duration, the duration text, the logo resource and the
 * description, and setting Level writes it back to the CertificateInfo. Title and Comments pass
 * straight through to the schedule, and most getters need Update to have run first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using GarteVio.Models.CommandLine;
using GarteVio.Models.StabilityCertificate;

public sealed class StabilityCertificateViewModel : NotifyPropertyChangedBase, IStabilityCertificateConfig
{
    private readonly ILocalizer _appSettings;
    private ISchedule _landaraSchedule;
    private readonly ICommandLineOptions _commandLineOptions;
    private StabilityCertificateLevel _level;
    private CertificateInfo _stabilityCertificateConfigEntry;

    public StabilityCertificateViewModel(ILocalizer appSettings, ModelFactory modelFactory, ICommandLineOptions commandLineOptions)
    {
        this._appSettings = appSettings;
        this._commandLineOptions = commandLineOptions;
        // Any localizer change re-announces every property, so all localized titles are read
        // again.
        this._appSettings.PropertyChanged += (s, e) => this.RaisePropertyChanged2(string.Empty);
    }

    public void Update(ISchedule landaraSchedule, StabilityCertificateType type)
    {
        this._landaraSchedule = landaraSchedule;
        this._landaraSchedule.PropertyChanged += this.ScheduleOnPropertyChanged;

        // Takes the first config whose type matches; later duplicates are ignored.
        CertificateInfo myEntry = (from f in this._landaraSchedule.StabilityCertificateConfigs
            where f.GetCertificateType() == type
            select f).FirstOrDefault();

        this._stabilityCertificateConfigEntry = myEntry;

        // With no matching entry, returns before the level is read or any change is raised.
        if (myEntry == null)
        {
            return;
        }

        // The field is set directly, so the stored level is not written back to the entry it came
        // from.
        this._level = this._stabilityCertificateConfigEntry.GetCertificateLevel();
        if (this._commandLineOptions.GetMode() == CommandLineMode.StabilityCertificate && this._commandLineOptions.GetStabilityCertificateArguments().StabilityCertificateType == type)
        {
            // Goes through the Level setter, so the command-line level is also written into the
            // CertificateInfo.
            this.Level = this._commandLineOptions.GetStabilityCertificateArguments().StabilityCertificateLevel;
        }
        this.RaisePropertyChanged2(string.Empty);
    }

    private void ScheduleOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only a change of the schedule's certificate type is passed on, since Type and
        // Description read it.
        if (e.PropertyName == nameof(this.LandaraSchedule.StabilityCertificateType))
        {
            this.RaisePropertyChanged2(string.Empty);
        }
    }

    public string LevelTitle => this._appSettings[StringResolver.ResolveString(-406631678)];

    public string BronzeTitle => this._appSettings[StringResolver.ResolveString(-406599108)];

    public string SilverTitle => this._appSettings[StringResolver.ResolveString(-406599077)];

    public string GoldTitle => this._appSettings[StringResolver.ResolveString(-406598778)];

    public string PlatinumTitle => this._appSettings[StringResolver.ResolveString(-406598745)];

    public string Description
    {
        get
        {
            // Types None and Gpu have no description text.
            if (this._landaraSchedule.StabilityCertificateType == StabilityCertificateType.None || this._landaraSchedule.StabilityCertificateType == StabilityCertificateType.Gpu)
            {
                return string.Empty;
            }

            // Builds a localization key from three resolved pieces around the upper-cased type and
            // level names.
            string descriptionPartKey = StringResolver.ResolveString(-406631648) + this.Type.ToString().ToUpperInvariant() +
                                        StringResolver.ResolveString(-406631611) + this._level.ToString().ToUpperInvariant() +
                                        StringResolver.ResolveString(-406631603);

            // For example, Silver gives DurationInHours 3, so the plural text is chosen and
            // string.Format fills any {0} in the combined text with 3; only Bronze, at 1 hour,
            // uses the singular text.
            string hoursSingularOrPlurar = this.DurationInHours == 1 ? this._appSettings[StringResolver.ResolveString(-406633340)] : this._appSettings[StringResolver.ResolveString(-406631599)];

            string format = hoursSingularOrPlurar + StringResolver.ResolveString(-406593299) + this._appSettings[descriptionPartKey];
            return string.Format(format, this.DurationInHours);
        }
    }

    public string TitleTitle => this._appSettings[StringResolver.ResolveString(-406633290)];

    public string TitleToolTip => this._appSettings[StringResolver.ResolveString(-406633250)];

    public string CommentsTitle => this._appSettings[StringResolver.ResolveString(-406633468)];

    public string CommentsToolTip => this._appSettings[StringResolver.ResolveString(-406633429)];

    /// <summary>
    /// Bronze is 1 hour, Silver 3, Gold 6 and Platinum 12; any other level throws, as DurationStr
    /// and LogoImageSource also do.
    /// </summary>
    private int DurationInHours
    {
        get
        {
            switch (this._level)
            {
                case StabilityCertificateLevel.Bronze:
                    return 1;
                case StabilityCertificateLevel.Silver:
                    return 3;
                case StabilityCertificateLevel.Gold:
                    return 6;
                case StabilityCertificateLevel.Platinum:
                    return 12;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Uses the same numbers as DurationInHours, written as literals, followed by one localized
    /// unit word.
    /// </summary>
    public string DurationStr
    {
        get
        {
            switch (this._level)
            {
                case StabilityCertificateLevel.Bronze:
                    return "1 " + this._appSettings[StringResolver.ResolveString(-406620683)];
                case StabilityCertificateLevel.Silver:
                    return "3 " + this._appSettings[StringResolver.ResolveString(-406620683)];
                case StabilityCertificateLevel.Gold:
                    return "6 " + this._appSettings[StringResolver.ResolveString(-406620683)];
                case StabilityCertificateLevel.Platinum:
                    return "12 " + this._appSettings[StringResolver.ResolveString(-406620683)];
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public string Title
    {
        get { return this._landaraSchedule.Title; }
        // Writes through to the schedule and announces the change on every set, with no equality
        // check.
        set
        {
            this._landaraSchedule.Title = value;
            this.RaisePropertyChanged2(nameof(this.Title));
        }
    }

    public string Comments
    {
        get { return this._landaraSchedule.Comments; }
        set
        {
            this._landaraSchedule.Comments = value;
            this.RaisePropertyChanged2(nameof(this.Comments));
        }
    }

    public ISchedule LandaraSchedule => this._landaraSchedule;

    public string RadioButtonGroup => "StabilityCertificateLevels";

    /// <summary>
    /// Resource name of the logo image for the current level.
    /// </summary>
    public string LogoImageSource
    {
        get
        {
            switch (this._level)
            {
                case StabilityCertificateLevel.Bronze:
                    return "LANDARA.LOGO.Certificates.BRONZE.png";
                case StabilityCertificateLevel.Silver:
                    return "LANDARA.LOGO.Certificates.SILVER.png";
                case StabilityCertificateLevel.Gold:
                    return "LANDARA.LOGO.Certificates.GOLD.png";
                case StabilityCertificateLevel.Platinum:
                    return "LANDARA.LOGO.Certificates.PLATINUM.png";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public StabilityCertificateLevel Level
    {
        get { return this._level; }
        set
        {
            // Besides this property, SetStruct is given two more resolved names to announce, so
            // dependent bindings can refresh.
            this.SetStruct(ref this._level, value, new[] { StringResolver.ResolveString(-406632921), StringResolver.ResolveString(-406632911) }, StringResolver.ResolveString(-406632881));
            // The entry is updated on every set, whether or not SetStruct reported a change.
            this._stabilityCertificateConfigEntry.SetCertificateLevel(this._level);
        }
    }

    public StabilityCertificateType Type => this._landaraSchedule.StabilityCertificateType;
}
