/*
 * Plain data holder for an edition, an email, a license date and a local date.
 */
using System;

namespace GarteVio.Models.VersionUpdate
{
    public class PostVersionArgs
    {
        public string Edition { get; set; }
        public string Email { get; set; }
        public DateTime LicenseDate { get; set; }
        public DateTime LocalDate { get; set; }
    }
}
