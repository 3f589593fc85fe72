// The program's constants class HardwareInfoSectionNames, which is not in the repository: only the members the code uses. The
// values are the hardware tree's XML node names, as HwInfoTreeNode reads the same tree.
public static class HardwareInfoSectionNames
{
    public const string ComponentName = "#COMMENT";
    public const string Meta = "PROPERTY";
    public const string MetaSection = "Properties";
    public const string Node = "SECTIONS";
    public const string Property = "#TEXT";
    public const string Section = "SECTION";
}
