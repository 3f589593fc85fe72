/*
 * Two double predicates: one tests for non-negativity, the other for lying outside a fixed
 * tolerance of one constant.
 */
using System;

public static class ValueChecks
{
    public static bool IsNonNegative(double value) => value >= 0;
    public static bool IsValidReading(double value) => Math.Abs(value - 1.0000000409184788E+35) > 0.10000000149011612;
}
