/*
 * Reads resources embedded in the running assembly, matching them by the end of their manifest
 * name regardless of case. LoadEmbeddedResource returns the bytes of the first match, or null when
 * nothing matches; FindEmbeddedResourceNames lists every match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

public static class EmbeddedResourceHelper
{
    public static byte[] LoadEmbeddedResource(string suffix)
    {
        // If several names end with the suffix, for example two resources ending in ".bin", the
        // first in manifest order wins.
        string resourceName = Assembly.GetExecutingAssembly().GetManifestResourceNames()
            .FirstOrDefault(name => name.EndsWith(suffix, StringComparison.InvariantCultureIgnoreCase));
        if (string.IsNullOrWhiteSpace(resourceName))
        {
            return null;
        }

        using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
        {
            if (stream == null)
            {
                return null;
            }

            // The bytes are copied into memory so the returned array outlives the disposed
            // resource stream.
            var memoryStream = new MemoryStream();
            stream.CopyTo(memoryStream);
            return memoryStream.ToArray();
        }
    }

    public static List<string> FindEmbeddedResourceNames(string suffix)
    {
        return Assembly.GetExecutingAssembly().GetManifestResourceNames()
            .Where(name => name.EndsWith(suffix, StringComparison.InvariantCultureIgnoreCase))
            .ToList();
    }
}
