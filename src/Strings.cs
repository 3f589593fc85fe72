// The program's resource class Strings, which is not in the repository: only the members the code uses, each
// key's value being its own name.
public static class Strings
{
    /// <summary>
    /// Each value comes from nameof, so renaming a constant here also changes the text it holds,
    /// and any stored or compared copy of the old text stops matching.
    /// </summary>
    public const string CelsiusUnit = nameof(CelsiusUnit);
    /// <summary>
    /// Being const, these values are copied into callers when those are compiled; a changed value
    /// reaches another assembly only when that assembly is rebuilt.
    /// </summary>
    public const string CriticalTemperature = nameof(CriticalTemperature);
    public const string CriticalTemperatureToolTip = nameof(CriticalTemperatureToolTip);
    public const string DefaultLanguage = nameof(DefaultLanguage);
    public const string Disabled = nameof(Disabled);
    public const string Enabled = nameof(Enabled);
    public const string English = nameof(English);
    public const string LogCategory_Vram = nameof(LogCategory_Vram);
    /// <summary>
    /// This text has no format placeholders, so string.Format with it and any arguments returns it
    /// unchanged.
    /// </summary>
    public const string LogFormat_ErrorFound = nameof(LogFormat_ErrorFound);
    public const string MissingDependencies_LandaraVram = nameof(MissingDependencies_LandaraVram);
    public const string Page_OpenCL_Error_Detection = nameof(Page_OpenCL_Error_Detection);
    public const string Page_OpenCL_Error_Detection_Disabled = nameof(Page_OpenCL_Error_Detection_Disabled);
    public const string Page_OpenCL_Error_Detection_Enabled = nameof(Page_OpenCL_Error_Detection_Enabled);
    public const string Page_OpenCL_Error_Detection_Tool_Tip = nameof(Page_OpenCL_Error_Detection_Tool_Tip);
    public const string Page_OpenCL_GraphicCard = nameof(Page_OpenCL_GraphicCard);
    public const string Page_OpenCL_GraphicCard_ToolTip = nameof(Page_OpenCL_GraphicCard_ToolTip);
    public const string Page_OpenCL_ShaderComplexity = nameof(Page_OpenCL_ShaderComplexity);
    public const string Page_OpenCL_ShaderComplexity_ToolTip = nameof(Page_OpenCL_ShaderComplexity_ToolTip);
    public const string Page_Stress_CPU_UsageLimit = nameof(Page_Stress_CPU_UsageLimit);
    public const string Page_Stress_CPU_UsageLimitToolTip = nameof(Page_Stress_CPU_UsageLimitToolTip);
    /// <summary>
    /// The PowerSupply strings are all distinct, so code that compares or switches on them still
    /// tells each one apart.
    /// </summary>
    public const string PowerSupply = nameof(PowerSupply);
    public const string PowerSupply_CpuErrorFound = nameof(PowerSupply_CpuErrorFound);
    public const string PowerSupply_Crashed = nameof(PowerSupply_Crashed);
    public const string PowerSupply_GpuErrorFound = nameof(PowerSupply_GpuErrorFound);
    public const string PowerSupply_StoppedManually = nameof(PowerSupply_StoppedManually);
    public const string Security = nameof(Security);
    public const string StopOnError = nameof(StopOnError);
    public const string StopOnErrorToolTip = nameof(StopOnErrorToolTip);
    public const string StopOnWheaError = nameof(StopOnWheaError);
    public const string StopOnWheaErrorToolTip = nameof(StopOnWheaErrorToolTip);
}
