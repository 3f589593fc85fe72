/*
 * Product edition and release channel enums for version updates.
 */
namespace GarteVio.Data.VersionUpdate
{
    public enum LandaraEdition
    {
        Personal,
        Pro,
        Enterprise,
        CommandLine,
        Garlelix
    }
    public enum LandaraReleaseType
    {
        /// <summary>
        /// Explicit values order the channels: Alpha 0, Beta 1, Stable 2.
        /// </summary>
        Stable = 2,
        Beta = 1,
        Alpha = 0
    }
}
