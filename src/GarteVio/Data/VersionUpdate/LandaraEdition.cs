/*
 * Product editions and release types; release types carry explicit values, from Alpha 0 to Stable
 * 2.
 */
namespace GarteVio.Data.VersionUpdate;

public enum LandaraEdition
{
    Personal,
    Pro,
    Enterprise,
    CommandLine,
    Garlelix,
}

public enum LandaraReleaseType
{
    Stable = 2,
    Beta = 1,
    Alpha = 0,
}
