/*
 * Summarizes system memory: total size, a timings string, frequency, a long set of individual DRAM
 * timing values, command rate, channel counts, memory type and one entry per installed module.
 */
using System.Collections.Generic;

namespace GarteVio.Dto.SysInfo.Memory
{
    public class MemoryInfosDto
    {
        public MemoryInfosDto()
        {
            MemorySticks = new List<MemoryModuleDto>();
        }

        public int Size { get; set; }
        /// <summary>
        /// Timings is a free-form string kept beside the numeric fields. Nothing here derives it
        /// from TCl, TRcd, TRp and TRas or checks that they agree.
        /// </summary>
        public string Timings { get; set; }
        public float Frequency { get; set; }
        /// <summary>
        /// Each timing is an int. A timing that was never set reads as 0 and cannot be told apart
        /// from a real zero.
        /// </summary>
        public int TCl { get; set; }
        public int TRcd { get; set; }
        public int TRp { get; set; }
        public int TRas { get; set; }
        public int TRdRdSc { get; set; }
        public int TRdRdScl { get; set; }
        public int TRdRdScDlr { get; set; }
        public int TRdRdSd { get; set; }
        public int TRdRdDd { get; set; }
        public int TWrWrSc { get; set; }
        public int TWrWrScl { get; set; }
        public int TWrWrScDlr { get; set; }
        public int TWrWrSd { get; set; }
        public int TWrWrDd { get; set; }
        public int TRdWrScL { get; set; }
        public int TRdWrScDlr { get; set; }
        public int TRdWr { get; set; }
        public int TRdWrSd { get; set; }
        public int TRdWrDd { get; set; }
        public int TWrRd { get; set; }
        public int TWrRdScL { get; set; }
        public int TWrRdScDlr { get; set; }
        public int TWrRdSd { get; set; }
        public int TWrRdDd { get; set; }
        public int TRrd { get; set; }
        public int TRtp { get; set; }
        public int TWtp { get; set; }
        public int TWr { get; set; }
        public int TRc { get; set; }
        public int TRfc { get; set; }
        public int TFaw { get; set; }
        public int CommandRate { get; set; }
        /// <summary>
        /// Supported and active channel counts are stored separately and are not compared here.
        /// </summary>
        public int MemoryChannelsSupported { get; set; }
        public int MemoryChannelsActive { get; set; }
        /// <summary>
        /// Type is a string here, and MemoryModuleDto keeps its own per-module Type string.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// MemorySticks starts empty, and its count is not tied to any field above.
        /// </summary>
        public List<MemoryModuleDto> MemorySticks { get; set; }
    }
}
