// The program's constants class CurrentVersion, which is not in the repository: only the member the code uses, its
// value being its own name.
public static class CurrentVersion
{
    public const string Version = nameof(Version);
}
