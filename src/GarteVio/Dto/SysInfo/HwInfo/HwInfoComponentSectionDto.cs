/*
 * Groups HwInfo properties under a named section, with an optional list of flag strings.
 */
using System.Collections.Generic;

namespace GarteVio.Dto.SysInfo.HwInfo
{
    public class HwInfoComponentSectionDto
    {
        public HwInfoComponentSectionDto()
        {
            // Only Properties is created here. Flags stays null until it is assigned, so readers
            // must check it before iterating.
            Properties = new List<HwInfoComponentPropertyDto>();
        }

        public string Name { get; set; }

        public List<HwInfoComponentPropertyDto> Properties { get; set; }
        public List<string> Flags { get; set; }
    }
}
