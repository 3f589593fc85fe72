/*
 * Rounds to the nearest multiple with halves away from zero: 25 to a multiple of 10 gives 30, and
 * -25 gives -30.
 */
using System;

public static class NumberRounding
{
    public static int RoundToMultiple(int value, int multiple)
    {
        return (int)Math.Round((double)value / multiple, MidpointRounding.AwayFromZero) * multiple;
    }
}
