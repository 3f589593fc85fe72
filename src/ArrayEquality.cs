/*
 * Compares two int arrays by value. The same reference, including two nulls, counts as equal, and
 * a single null counts as unequal. Otherwise the lengths are compared first, then each element in
 * order, stopping at the first difference.
 */
using System.Security.Cryptography;
using System.IO.Compression;

internal static class ArrayEquality
{
    public static bool ArraysEqual(int[] first, int[] second)
    {
        if (first == second)
        {
            return true;
        }
        if (first == null || second == null)
        {
            return false;
        }
        if (first.Length != second.Length)
        {
            return false;
        }
        for (int i = 0; i < first.Length; i++)
        {
            if (first[i] != second[i])
            {
                return false;
            }
        }
        return true;
    }
}
