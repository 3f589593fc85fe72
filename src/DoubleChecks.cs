/*
 * Double tests: IsNonNegative accepts zero and above, and IsNotSentinel rejects values within 0.1
 * of the fixed constant.
 */
using System;

public static class DoubleChecks
{
    public static bool IsNonNegative(double val)
    {
        return val >= 0;
    }

    public static bool IsNotSentinel(double val)
    {
        return Math.Abs(val - 1.0000000409184788E+35) > 0.1f;
    }
}
