using GarteVio.Models.StabilityCertificate;

/// <summary>
/// Four level titles sit beside a settable Level; LandaraSchedule and Type have no setters here.
/// </summary>
public interface IStabilityCertificateConfigViewModel
{
    string BronzeTitle { get; }

    string SilverTitle { get; }

    string GoldTitle { get; }

    string PlatinumTitle { get; }

    StabilityCertificateLevel Level { get; set; }

    StabilityCertificateType Type { get; }

    string LevelTitle { get; }

    ITestSchedule LandaraSchedule { get; }

    string RadioButtonGroup { get; }

    string LogoImageSource { get; }

    string Description { get; }

    string CommentsTitle { get; }

    string CommentsToolTip { get; }

    string Comments { get; set; }

    string TitleTitle { get; }

    string TitleToolTip { get; }

    string Title { get; set; }

    /// <summary>
    /// Outside callers can set the schedule and certificate type only through this method.
    /// </summary>
    void Initialize(ITestSchedule schedule, StabilityCertificateType type);
}
