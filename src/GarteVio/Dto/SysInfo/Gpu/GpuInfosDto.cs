/*
 * Wraps the list of graphics adapters. The constructor starts the list empty rather than null.
 */
using System.Collections.Generic;

namespace GarteVio.Dto.SysInfo.Gpu
{
    public class GpuInfosDto
    {
        public GpuInfosDto()
        {
            Gpus = new List<GpuChipDto>();
        }

        public List<GpuChipDto> Gpus { get; set; }
    }
}
