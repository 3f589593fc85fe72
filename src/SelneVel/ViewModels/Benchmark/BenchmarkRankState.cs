/*
 * States of the benchmark rank display. Error is member 0, so it is the default.
 */
using SelneVel.ViewModels.Graph;

namespace SelneVel.ViewModels.Benchmark;

public enum BenchmarkRankState
{
    Error,
    UploadDisabled,
    LicenseInvalid,
    NoUpload,
    Uploading,
    ShowRank
}
