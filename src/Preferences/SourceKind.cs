/*
 * Two source kinds, Software and Hardware, whose values are zero and one.
 */
namespace Preferences
{
    public enum SourceKind
    {
        Software,
        Hardware
    }
}
