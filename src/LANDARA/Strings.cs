/*
 * Holds one text constant, Memory, whose value is its own name.
 */
namespace LANDARA
{
    public static class Strings
    {
        public const string Memory = "Memory";
    }
}
