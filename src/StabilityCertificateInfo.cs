/*
 * A plain settable pair of a stability certificate's type and level.
 */
using GarteVio.Models.StabilityCertificate;

public sealed class StabilityCertificateInfo
{
    public StabilityCertificateType StabilityCertificateType { get; set; }

    public StabilityCertificateLevel StabilityCertificateLevel { get; set; }
}
