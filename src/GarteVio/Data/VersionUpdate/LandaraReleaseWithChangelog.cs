/*
 * Wraps one LandaraRelease in the Release property, which is null until assigned.
 */
namespace GarteVio.Data.VersionUpdate;

public sealed class LandaraReleaseWithChangelog
{
    public LandaraReleaseWithChangelog()
    {
    }

    public LandaraRelease Release { get; set; }
}
