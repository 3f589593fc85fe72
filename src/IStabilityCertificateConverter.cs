/// <summary>
/// Converts in both directions between StabilityCertificateInfo and StabilityCertificateModel.
/// </summary>
public interface IStabilityCertificateConverter
{
    StabilityCertificateModel ToModel(StabilityCertificateInfo dto);

    StabilityCertificateInfo ToEntity(StabilityCertificateModel model);
}
