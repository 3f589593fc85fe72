/// <summary>
/// Converts in both directions between StabilityCertificateConfigDto and StabilityCertificateModel.
/// </summary>
public interface IStabilityCertificateConverter
{
    StabilityCertificateModel ToModel(StabilityCertificateConfigDto dto);

    StabilityCertificateConfigDto ToEntity(StabilityCertificateModel model);
}
