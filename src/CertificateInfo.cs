/*
 * Holds one stability certificate's type and level as a mutable pair, read and written through
 * explicit get/set methods; both start at their types' default values.
 */
using GarteVio.Models.StabilityCertificate;

public sealed class CertificateInfo {
    private StabilityCertificateType _type;
    private StabilityCertificateLevel _level;

    public StabilityCertificateType GetCertificateType() {
        return _type;
    }
    public void SetCertificateType(StabilityCertificateType type) {
        this._type = type;
    }
    public StabilityCertificateLevel GetCertificateLevel() {
        return _level;
    }
    public void SetCertificateLevel(StabilityCertificateLevel level) {
        this._level = level;
    }

}
