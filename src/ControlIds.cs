/*
 * Eight fixed IntPtr constants, created once when the class is first used and then shared by every
 * caller as read-only values.
 */
using System;

public static class ControlIds
{
    public static readonly IntPtr ControlId1 = new IntPtr(396);
    public static readonly IntPtr ControlId2 = new IntPtr(640);
    public static readonly IntPtr ControlId3 = new IntPtr(375);
    public static readonly IntPtr ControlId4 = new IntPtr(759);
    public static readonly IntPtr ControlId5 = new IntPtr(552);
    public static readonly IntPtr ControlId6 = new IntPtr(183);
    public static readonly IntPtr ControlId7 = new IntPtr(284);
    public static readonly IntPtr ControlId8 = new IntPtr(142);
}
