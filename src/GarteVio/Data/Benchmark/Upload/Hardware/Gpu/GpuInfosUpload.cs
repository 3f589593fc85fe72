/*
 * Wraps each GpuChip of a GpuInfos in a GpuChipUpload, in order. Both constructors start with an
 * empty list, so GpuChipsUpload is never null after construction.
 */
using System.Collections.Generic;

namespace GarteVio.Data.Benchmark.Upload.Hardware.Gpu {
    public class GpuInfosUpload {
        public GpuInfosUpload() {
            GpuChipsUpload = new List<GpuChipUpload>();
        }

        public GpuInfosUpload(GpuInfos gpuInfos) {
            GpuChipsUpload = new List<GpuChipUpload>();
            
            foreach (var gpuChip in gpuInfos.GpuChips) {
                GpuChipsUpload.Add(new GpuChipUpload(gpuChip));
            }
        }

        public List<GpuChipUpload> GpuChipsUpload { get; set; }
    }
}
