// The program's constants class BaseSettings, which is not in the repository: only the members the code uses, each
// value being its own name.
public static class BaseSettings
{
    public const string IsDarkMode = nameof(IsDarkMode);
    public const string SelectedComponentUsage = nameof(SelectedComponentUsage);
}
