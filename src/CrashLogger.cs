/*
 * Writes an exception's text to a new file whose name joins a base name, a resource string and the
 * current time.
 */
using System;
using System.IO;

public static class CrashLogger
{
    public static void LogException(Exception exception)
    {
        var fileName = Path.GetFileNameWithoutExtension(ResourceStrings.GetString(1375897927))
                       + ResourceStrings.GetString(1375897981)
                       + DateTime.Now.ToString(ResourceStrings.GetString(1375897957))
                       + Path.GetExtension(ResourceStrings.GetString(1375897927));

        // With a null exception, only the timestamp and the resource string are written, because
        // ?. yields null.
        File.WriteAllText(fileName, DateTime.Now.ToString() + ResourceStrings.GetString(1375897981) + exception?.ToString());
    }
}
