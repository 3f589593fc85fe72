/*
 * Builds the memory section of an upload. The copying constructor takes the size, timing string,
 * frequency, each single timing, command rate, channel counts and type from MemoryInfos, then
 * wraps each module in a MemoryModuleUpload in source order. Properties use three kinds of
 * accessor: get-only ones can be set only in a constructor, private setters only inside this
 * class, and public setters by any code. So the parameterless constructor leaves every value at
 * zero or null and the module list empty.
 */
using System.Collections.Generic;

namespace GarteVio.Data.Benchmark.Upload.Hardware.Memory {
    public class MemoryInfosUpload {
        public MemoryInfosUpload() {
            MemoryModuleUploads = new List<MemoryModuleUpload>();
        }

        public MemoryInfosUpload(MemoryInfos memoryInfos) {
            MemoryModuleUploads = new List<MemoryModuleUpload>();

            Size = memoryInfos.Size;
            Timings = memoryInfos.Timings;
            Frequency = memoryInfos.Frequency;
            TCl = memoryInfos.TCl;
            TRcd = memoryInfos.TRcd;
            TRp = memoryInfos.TRp;
            TRas = memoryInfos.TRas;
            TRdRdSc = memoryInfos.TRdRdSc;
            TRdRdScl = memoryInfos.TRdRdScl;
            TRdRdScDlr = memoryInfos.TRdRdScDlr;
            TRdRdSd = memoryInfos.TRdRdSd;
            TRdRdDd = memoryInfos.TRdRdDd;
            TWrWrSc = memoryInfos.TWrWrSc;
            TWrWrScl = memoryInfos.TWrWrScl;
            TWrWrScDlr = memoryInfos.TWrWrScDlr;
            TWrWrSd = memoryInfos.TWrWrSd;
            TWrWrDd = memoryInfos.TWrWrDd;
            TRdWrScL = memoryInfos.TRdWrScL;
            TRdWrScDlr = memoryInfos.TRdWrScDlr;
            TRdWr = memoryInfos.TRdWr;
            TRdWrSd = memoryInfos.TRdWrSd;
            TRdWrDd = memoryInfos.TRdWrDd;
            TWrRd = memoryInfos.TWrRd;
            TWrRdScL = memoryInfos.TWrRdScL;
            TWrRdScDlr = memoryInfos.TWrRdScDlr;
            TWrRdSd = memoryInfos.TWrRdSd;
            TWrRdDd = memoryInfos.TWrRdDd;
            TRrd = memoryInfos.TRrd;
            TRtp = memoryInfos.TRtp;
            TWtp = memoryInfos.TWtp;
            TWr = memoryInfos.TWr;
            TRc = memoryInfos.TRc;
            TRfc = memoryInfos.TRfc;
            TFaw = memoryInfos.TFaw;
            CommandRate = memoryInfos.CommandRate;
            MemoryChannelsSupported = memoryInfos.MemoryChannelsSupported;
            MemoryChannelsActive = memoryInfos.MemoryChannelsActive;
            Type = memoryInfos.Type;

            // MemoryModules is enumerated without a null check; an empty collection leaves
            // MemoryModuleUploads empty.
            foreach (var memoryModule in memoryInfos.MemoryModules) {
                MemoryModuleUploads.Add(new MemoryModuleUpload(memoryModule));
            }
        }

        /// <summary>
        /// Size, Timings, Frequency, CommandRate, MemoryChannelsSupported, MemoryChannelsActive and
        /// Type are get-only. The copying constructor is the only code that gives them values, so a
        /// different value needs a new instance.
        /// </summary>
        public int Size { get; }

        public string Timings { get; }

        public float Frequency { get; }

        /// <summary>
        /// The timings from TCl through TWrWrDd have private setters, so only code in this class
        /// can change them after construction.
        /// </summary>
        public int TCl { get; private set; }

        public int TRcd { get; private set; }

        public int TRp { get; private set; }

        public int TRas { get; private set; }

        public int TRdRdSc { get; private set; }

        public int TRdRdScl { get; private set; }

        public int TRdRdScDlr { get; private set; }

        public int TRdRdSd { get; private set; }

        public int TRdRdDd { get; private set; }

        public int TWrWrSc { get; private set; }

        public int TWrWrScl { get; private set; }

        public int TWrWrScDlr { get; private set; }

        public int TWrWrSd { get; private set; }

        public int TWrWrDd { get; private set; }

        /// <summary>
        /// From TRdWrScL through TRrd the setters are public, so these timings can be changed after
        /// the copy from MemoryInfos.
        /// </summary>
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

        /// <summary>
        /// TRtp through TFaw go back to private setters.
        /// </summary>
        public int TRtp { get; private set; }

        public int TWtp { get; private set; }

        public int TWr { get; private set; }

        public int TRc { get; private set; }

        public int TRfc { get; private set; }

        public int TFaw { get; private set; }

        public int CommandRate  {get; }

        public int MemoryChannelsSupported { get; }

        public int MemoryChannelsActive { get; }

        public string Type { get; }

        public List<MemoryModuleUpload> MemoryModuleUploads { get; set; }
    }
}
