// The program's resource class Strings, which is not in the repository: only the members the code uses, each
// key's value being its own name.
namespace GarteVio.App_GlobalResources
{
    /// <summary>
    /// Every member is a const string, so its text is compiled into each assembly that uses it; a
    /// changed value reaches those callers only after they are rebuilt.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Because each value comes from nameof, renaming a member also changes its string, so code
        /// that spells the old text literally stops matching.
        /// </summary>
        public const string BenchToRunAll = nameof(BenchToRunAll);
        public const string BenchToRunAllToolTip = nameof(BenchToRunAllToolTip);
        public const string BenchToRunSpecific = nameof(BenchToRunSpecific);
        public const string BenchToRunSpecificToolTip = nameof(BenchToRunSpecificToolTip);
        public const string BenchToRunTitle = nameof(BenchToRunTitle);
        /// <summary>
        /// Cpu and Gpu hold the same text as ComponentNames.Cpu and ComponentNames.Gpu in this
        /// namespace, because both classes take each value from its identifier.
        /// </summary>
        public const string Cpu = nameof(Cpu);
        public const string CpuBenchInstructionSetAvxTitle = nameof(CpuBenchInstructionSetAvxTitle);
        public const string CpuBenchInstructionSetAvxToolTip = nameof(CpuBenchInstructionSetAvxToolTip);
        public const string CpuBenchInstructionSetSseTitle = nameof(CpuBenchInstructionSetSseTitle);
        public const string CpuBenchInstructionSetSseToolTip = nameof(CpuBenchInstructionSetSseToolTip);
        public const string CpuBenchThreadsMultiple = nameof(CpuBenchThreadsMultiple);
        public const string CpuBenchThreadsMultipleToolTip = nameof(CpuBenchThreadsMultipleToolTip);
        public const string CpuBenchThreadsSingle = nameof(CpuBenchThreadsSingle);
        public const string CpuBenchThreadsSingleToolTip = nameof(CpuBenchThreadsSingleToolTip);
        public const string CpuBenchThreadsTitle = nameof(CpuBenchThreadsTitle);
        public const string CpuBenchThreadsToolTip = nameof(CpuBenchThreadsToolTip);
        public const string Gpu = nameof(Gpu);
        public const string InstructionSetTitle = nameof(InstructionSetTitle);
        public const string InstructionSetToolTip = nameof(InstructionSetToolTip);
        public const string Name = nameof(Name);
        public const string Value = nameof(Value);
    }
}
