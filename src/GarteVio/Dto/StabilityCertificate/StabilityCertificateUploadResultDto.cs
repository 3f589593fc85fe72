/*
 * Reports the outcome of a stability certificate upload: a status, an optional URL, and the
 * current and maximum slot counts. Url is nullable and receives no default.
 */
using GarteVio.Models.StabilityCertificate;

namespace GarteVio.Dto.StabilityCertificate
{
    public class StabilityCertificateUploadResultDto
    {
        public StabilityCertificateUploadResultDto()
        {
        }

        public StabilityCertificateStatus Status { get; set; }
        public string? Url { get; set; }
        public int CurrentSlots { get; set; }
        public int MaxSlots { get; set; }
    }
}
