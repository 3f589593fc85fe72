/*
 * Converts certificate info between its DTO and model forms in both directions.
 */
#pragma warning disable 1591

public interface IScheduleMapper {
    CertificateInfo ToDto(StabilityCertificateInfo certificate);
    StabilityCertificateInfo ToModel(CertificateInfo certificate);
}
