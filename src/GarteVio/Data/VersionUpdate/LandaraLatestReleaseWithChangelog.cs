/*
 * Holds two LandaraReleaseWithChangelog values, Stable and Testing, both null until assigned.
 */
namespace GarteVio.Data.VersionUpdate;

public sealed class LandaraLatestReleaseWithChangelog
{
    public LandaraLatestReleaseWithChangelog()
    {
    }

    public LandaraReleaseWithChangelog Stable { get; set; }
    public LandaraReleaseWithChangelog Testing { get; set; }
}
