// The program's resource class Resources, which is not in the repository: only the members the code uses, each
// key's value being its own name.
namespace LANDARA.Shared.Properties
{
    public static class Resources
    {
        public const string AllTitle = nameof(AllTitle);
        public const string AllToolTip = nameof(AllToolTip);
        public const string BenchmarkToRun = nameof(BenchmarkToRun);
        public const string MemCombined = nameof(MemCombined);
        public const string MemCombinedToolTip = nameof(MemCombinedToolTip);
        public const string MemReadBandwidth = nameof(MemReadBandwidth);
        public const string MemReadBandwidthToolTip = nameof(MemReadBandwidthToolTip);
        public const string MemType = nameof(MemType);
        public const string MemTypeToolTip = nameof(MemTypeToolTip);
        public const string MemWriteBandwidth = nameof(MemWriteBandwidth);
        public const string MemWriteBandwidthToolTip = nameof(MemWriteBandwidthToolTip);
        public const string SelectedTitle = nameof(SelectedTitle);
        public const string SelectedToolTip = nameof(SelectedToolTip);
    }
}
