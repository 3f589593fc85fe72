// The program's resource class Resources, which is not in the repository: only the members the code uses, each
// key's value being its own name.
namespace GarteVio.Localization
{
    public static class Resources
    {
        public const string Document_Tab_System_Header = nameof(Document_Tab_System_Header);
        public const string TestType_Unknown = nameof(TestType_Unknown);
    }
}
