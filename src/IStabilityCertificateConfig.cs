/*
 * Per-type stability certificate settings: read-only titles for four levels, a settable Level, a
 * schedule, logo and description, and editable Title and Comments, each with its own title and
 * tooltip strings.
 */
using GarteVio.Models.StabilityCertificate;

public interface IStabilityCertificateConfig
{
    string BronzeTitle { get; }

    string SilverTitle { get; }

    string GoldTitle { get; }

    string PlatinumTitle { get; }

    StabilityCertificateLevel Level { get; set; }

    StabilityCertificateType Type { get; }

    string LevelTitle { get; }

    ISchedule LandaraSchedule { get; }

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
    /// Takes the schedule and certificate type together; both are read-only through the properties
    /// above.
    /// </summary>
    void Update(ISchedule schedule, StabilityCertificateType type);
}
