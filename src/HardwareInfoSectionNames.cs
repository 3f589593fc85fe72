// The program's constants class HardwareInfoSectionNames, which is not in the repository: only the members the code uses, each
// value being its own name.
public static class HardwareInfoSectionNames
{
    public const string ComponentName = nameof(ComponentName);
    public const string Meta = nameof(Meta);
    public const string MetaSection = nameof(MetaSection);
    public const string Node = nameof(Node);
    public const string Property = nameof(Property);
    public const string Section = nameof(Section);
}
