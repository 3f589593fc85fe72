/*
 * Schedule definition with a type, title, comments, certificate settings and a list of periods;
 * both lists start empty.
 */
using System.Collections.Generic;
using GarteVio.Models.Schedule;
using GarteVio.Models.StabilityCertificate;

namespace GarteVio.Dto.Schedule
{
    public class LandaraScheduleDto
    {
        public LandaraScheduleDto()
        {
            Periods = new List<SchedulePeriodDto>();
            StabilityCertificateConfigs = new List<StabilityCertificateInfo>();
        }

        public LandaraScheduleType ScheduleType { get; set; }
        public StabilityCertificateType StabilityCertificateType { get; set; }
        public string Title { get; set; }
        public string Comments { get; set; }
        public List<StabilityCertificateInfo> StabilityCertificateConfigs { get; set; }
        public List<SchedulePeriodDto> Periods { get; set; }

        /// <summary>
        /// Newtonsoft.Json calls ShouldSerialize methods named after a property. Certificate
        /// configs are therefore written only for StabilityCertificate schedules, and Comments only
        /// for other schedule types.
        /// </summary>
        public bool ShouldSerializeStabilityCertificateConfigs()
        {
            return this.ScheduleType == LandaraScheduleType.StabilityCertificate;
        }

        public bool ShouldSerializeComments()
        {
            return this.ScheduleType != LandaraScheduleType.StabilityCertificate;
        }
    }
}
