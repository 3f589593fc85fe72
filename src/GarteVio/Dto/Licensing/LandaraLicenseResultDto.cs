/*
 * A success flag plus the license contents as text.
 */
namespace GarteVio.Dto.Licensing
{
    public class LandaraLicenseResultDto
    {
        public LandaraLicenseResultDto()
        {
        }

        public bool IsSuccessful { get; set; }
        public string Contents { get; set; }
    }
}
