/// <summary>
/// Copies a certificate's type and level, and nothing else, between three shapes: CertificateInfo
/// and StabilityCertificateModel use getter and setter methods, StabilityCertificateInfo uses
/// properties. Each call builds a new object, and a null argument throws on the first member
/// access.
/// </summary>
public sealed class StabilityCertificateMapper : IStabilityCertificateConverter, IScheduleMapper
{
    public CertificateInfo ToDto(StabilityCertificateInfo certificate)
    {
        var dto = new CertificateInfo();
        dto.SetCertificateType(certificate.StabilityCertificateType);
        dto.SetCertificateLevel(certificate.StabilityCertificateLevel);
        return dto;
    }

    public StabilityCertificateInfo ToModel(CertificateInfo certificate)
    {
        return new StabilityCertificateInfo { StabilityCertificateType = certificate.GetCertificateType(), StabilityCertificateLevel = certificate.GetCertificateLevel() };
    }

    /// <summary>
    /// ToModel is overloaded on argument type: a CertificateInfo yields a StabilityCertificateInfo,
    /// a StabilityCertificateInfo yields a StabilityCertificateModel.
    /// </summary>
    public StabilityCertificateModel ToModel(StabilityCertificateInfo dto)
    {
        var model = new StabilityCertificateModel();
        model.SetStabilityCertificateLevel(dto.StabilityCertificateLevel);
        model.SetStabilityCertificateType(dto.StabilityCertificateType);
        return model;
    }
    
    /// <summary>
    /// Inverse of the ToModel above, so a StabilityCertificateInfo passed through both comes back
    /// with the same type and level.
    /// </summary>
    public StabilityCertificateInfo ToEntity(StabilityCertificateModel model)
    {
        var dto = new StabilityCertificateInfo();
        dto.StabilityCertificateLevel = model.GetStabilityCertificateLevel();
        dto.StabilityCertificateType = model.GetStabilityCertificateType();
        return dto;
    }
}

/// <summary>
/// Holds the type and level as fields that stay at their enum's zero value until set.
/// </summary>
public sealed class StabilityCertificateModel
{
    private GarteVio.Models.StabilityCertificate.StabilityCertificateType certificateType;
    private GarteVio.Models.StabilityCertificate.StabilityCertificateLevel certificateLevel;

    public GarteVio.Models.StabilityCertificate.StabilityCertificateType GetStabilityCertificateType()
    {
        return certificateType;
    }

    public void SetStabilityCertificateType(GarteVio.Models.StabilityCertificate.StabilityCertificateType value)
    {
        certificateType = value;
    }

    public GarteVio.Models.StabilityCertificate.StabilityCertificateLevel GetStabilityCertificateLevel()
    {
        return certificateLevel;
    }

    public void SetStabilityCertificateLevel(GarteVio.Models.StabilityCertificate.StabilityCertificateLevel value)
    {
        certificateLevel = value;
    }
}
