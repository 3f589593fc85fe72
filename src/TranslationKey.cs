// The program's constants class TranslationKey, which is not in the repository: only the members the code uses, each
// value being its own name.
namespace GarteVio.Translation
{
    public static class TranslationKey
    {
        public const string CpuLandaraInstructionSetTitle = nameof(CpuLandaraInstructionSetTitle);
        public const string CpuLandaraInstructionSetToolTip = nameof(CpuLandaraInstructionSetToolTip);
        public const string InstructionSetAuto = nameof(InstructionSetAuto);
        public const string InstructionSetAvx = nameof(InstructionSetAvx);
        public const string InstructionSetAvx2 = nameof(InstructionSetAvx2);
        public const string InstructionSetAvx512 = nameof(InstructionSetAvx512);
        public const string InstructionSetClassic = nameof(InstructionSetClassic);
        public const string SelectedGraphicCardsTitle = nameof(SelectedGraphicCardsTitle);
        public const string SelectedGraphicCardsToolTip = nameof(SelectedGraphicCardsToolTip);
    }
}
