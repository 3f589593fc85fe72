using System;
using GarteVio.Data.VersionUpdate;

public static class TestEditionExtensions {
    /// <summary>
    /// Every listed edition currently maps to an empty suffix. Any LandaraEdition value not listed
    /// here throws ArgumentOutOfRangeException, so a new edition needs its own case.
    /// </summary>
    public static string GetEditionSuffix(this LandaraEdition edition) {
        switch(edition) {
            case LandaraEdition.Personal:
                return string.Empty;
            case LandaraEdition.Garlelix:
                return string.Empty;
            case LandaraEdition.Pro:
                return "";
            case LandaraEdition.Enterprise:
                return "";
            case LandaraEdition.CommandLine:
                return "";
            default:
                throw new ArgumentOutOfRangeException("", edition, null);
        }
    }
}
