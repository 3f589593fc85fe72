// The program's constants class LocalizationIds, which is not in the repository: only the members the code uses, each
// value being its own name.
namespace GarteVio.Providers.Localization
{
    /// <summary>
    /// Because each value comes from nameof, renaming a constant also changes the key text that
    /// callers pass.
    /// </summary>
    public static class LocalizationIds
    {
        /// <summary>
        /// Const values are copied into each compiled caller, so callers in other assemblies see a
        /// changed value only after recompiling.
        /// </summary>
        public const string PowerSupplySummary_InstructionSet_Avx = nameof(PowerSupplySummary_InstructionSet_Avx);
        public const string PowerSupplySummary_InstructionSet_Avx2 = nameof(PowerSupplySummary_InstructionSet_Avx2);
        public const string PowerSupplySummary_InstructionSet_Avx512f = nameof(PowerSupplySummary_InstructionSet_Avx512f);
        public const string PowerSupplySummary_InstructionSet_Sse = nameof(PowerSupplySummary_InstructionSet_Sse);
        public const string StartSchedule_Card = nameof(StartSchedule_Card);
        public const string VramTest_GraphicCard = nameof(VramTest_GraphicCard);
        public const string VramTest_GraphicCard_Tooltip = nameof(VramTest_GraphicCard_Tooltip);
        /// <summary>
        /// Each VramTest label key has a matching _Tooltip key; Memory has plain, Mib and Percent
        /// variants.
        /// </summary>
        public const string VramTest_Memory = nameof(VramTest_Memory);
        public const string VramTest_Memory_Mib = nameof(VramTest_Memory_Mib);
        public const string VramTest_Memory_Mib_Tooltip = nameof(VramTest_Memory_Mib_Tooltip);
        public const string VramTest_Memory_Percent = nameof(VramTest_Memory_Percent);
        public const string VramTest_Memory_Percent_Tooltip = nameof(VramTest_Memory_Percent_Tooltip);
        public const string VramTest_Memory_Tooltip = nameof(VramTest_Memory_Tooltip);
    }
}
