// The program's resource class MultiLingualStrings, which is not in the repository: only the members the code uses, each
// key's value being its own name.
namespace SelneVel.MultiLanguage
{
    public static class MultiLingualStrings
    {
        public const string Disabled = nameof(Disabled);
        public const string Enabled = nameof(Enabled);
        public const string Error = nameof(Error);
        public const string Gpu3dErrorDetectionSettingLabel = nameof(Gpu3dErrorDetectionSettingLabel);
        public const string Gpu3dErrorDetectionSettingTooltip = nameof(Gpu3dErrorDetectionSettingTooltip);
        public const string Gpu3dGpuSettingLabel = nameof(Gpu3dGpuSettingLabel);
        public const string Gpu3dGpuSettingTooltip = nameof(Gpu3dGpuSettingTooltip);
        public const string Gpu3dShaderComplexitySettingLabel = nameof(Gpu3dShaderComplexitySettingLabel);
        public const string Gpu3dShaderComplexitySettingTooltip = nameof(Gpu3dShaderComplexitySettingTooltip);
        public const string Gpu3dUsageUpperLimitSettingLabel = nameof(Gpu3dUsageUpperLimitSettingLabel);
        public const string Gpu3dUsageUpperLimitSettingTooltip = nameof(Gpu3dUsageUpperLimitSettingTooltip);
        public const string Info = nameof(Info);
        public const string Warning = nameof(Warning);
    }
}
