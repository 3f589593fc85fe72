/*
 * Win32 execution-state flags, stored as uint because ES_CONTINUOUS exceeds the range of int. For
 * example, ES_CONTINUOUS | ES_SYSTEM_REQUIRED is 0x80000001.
 */
using System;

namespace SelneVel;

[Flags]
public enum EXECUTION_STATE:uint
{
    ES_AWAYMODE_REQUIRED = 0x00000040,
    ES_CONTINUOUS = 0x80000000,
    ES_DISPLAY_REQUIRED = 0x00000002,
    ES_SYSTEM_REQUIRED = 0x00000001
}
