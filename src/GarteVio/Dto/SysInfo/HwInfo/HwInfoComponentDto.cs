/*
 * Mirrors one node of the HwInfo hardware tree: a name and node name, its property sections, and
 * child components of the same type. A component and its descendants therefore form a recursive
 * tree.
 */
using System.Collections.Generic;

namespace GarteVio.Dto.SysInfo.HwInfo
{
    public class HwInfoComponentDto
    {
        public HwInfoComponentDto()
        {
            // Both lists start empty, so walking the tree can iterate sections and children
            // without null checks.
            Sections = new List<HwInfoComponentSectionDto>();
            SubComponents = new List<HwInfoComponentDto>();
        }

        public string HwInfoVersion { get; set; }
        public string Name { get; set; }
        public string NodeName { get; set; }

        public List<HwInfoComponentSectionDto> Sections { get; set; }

        public List<HwInfoComponentDto> SubComponents { get; set; }
    }
}
