/*
 * Static helpers that describe the running build. They return a fixed edition, product and version
 * text built from resource strings and the executing assembly's version, a flag for whether the
 * build counts as testing, and the Authenticode timestamp of the entry assembly. Revision 99 is
 * the single value that marks a non-testing build, and both Version and IsTesting test for it, so
 * the two always agree.
 */
using System;
using System.Linq;
using System.Reflection;
using AuthenticodeExaminer;
using GarteVio.Data.VersionUpdate;

public static class AppInfo
{
    public static string ExtraInfo = string.Empty;
    
    public static LandaraEdition GetEdition()
    {
        return LandaraEdition.Personal;
    }
    
    public static string GetVersionText()
    {
        // Version is recomputed on every call because it reads the assembly version each time, and
        // nothing is cached.
        return ResourceStrings.GetString(1375898033) + Version;
    }
    
    public static string GetProductName()
    {
        return ResourceStrings.GetString(1375900275);
    }

    public static bool IsTesting
    {
        get
        {
            var assemblyName = Assembly.GetExecutingAssembly().GetName();
            return assemblyName.Version.Revision != 99;
        }
    }

    public static string Version
    {
        get
        {
            var buildType = ResourceStrings.GetString(1375898591);
            var assemblyName = Assembly.GetExecutingAssembly().GetName();
            return assemblyName.Version.Revision != 99
                ? string.Format(ResourceStrings.GetString(1375898594), assemblyName.Version.Major, assemblyName.Version.Minor, assemblyName.Version.Build, buildType, assemblyName.Version.Revision)
                : string.Format(ResourceStrings.GetString(1375897627), assemblyName.Version.Major, assemblyName.Version.Minor, assemblyName.Version.Build);
        }
    }
    
    public static DateTime? GetSigningTimestamp()
    {
        var assemblyLocation = new FileInspector(Assembly.GetEntryAssembly().Location);
        // Revocation is checked offline only. Any result other than Valid, including an unsigned
        // file, returns DateTime.MaxValue rather than null.
        if (assemblyLocation.Validate(RevocationChecking.Offline) != SignatureCheckResult.Valid)
        {
            return DateTime.MaxValue;
        }

        var list = assemblyLocation.GetSignatures().ToList();
        if (!ListExtensions.HasItems(list))
        {
            // Null is returned only when the signature check passed but the inspector listed no
            // signatures.
            return null;
        }

        // The first timestamp found wins, in the order the inspector lists signatures and their
        // timestamps; if none carries a time, the method falls through to MaxValue.
        foreach (var authenticodeSignature in list)
        {
            foreach (var timestampSignature in authenticodeSignature.TimestampSignatures)
            {
                if (timestampSignature.TimestampDateTime.HasValue)
                {
                    return timestampSignature.TimestampDateTime.Value.DateTime;
                }
            }
        }

        return DateTime.MaxValue;
    }
    
    public static string GetEmptyValue()
    {
        return string.Empty;
    }
}
