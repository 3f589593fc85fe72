/*
 * Supplies fixed application identity values and derives a version string, a testing flag and a
 * signing time from the running program. The version text and IsTesting both depend on the
 * executing assembly's revision number: a revision of 99 selects the three-part version format and
 * makes IsTesting false. The signing time comes from the entry assembly's Authenticode signatures,
 * checked with revocation set to offline.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using AuthenticodeExaminer;
using GarteVio.Data.VersionUpdate;

public static class AppInfo {
    public static string EmptyText = string.Empty;

    public static LandaraEdition GetEdition() {
        return LandaraEdition.Personal;
    }

    public static string GetVersionLabel() {
        // The label is a resolved prefix followed by the Version text, so it follows the same
        // revision rule.
        return StringResolver.ResolveString(-406591506) + AppInfo.Version;
    }

    public static string GetChannelName() {
        return StringResolver.ResolveString(-406586196);
    }

    public static string GetProductName() {
        return ResourceStrings.GetString(1375900275);
    }

    public static bool IsTesting {
        get {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return !(version.Revision == 99);
        }
    }

    public static string Version {
        get {
            string suffix = StringResolver.ResolveString(-406592240);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            // A revision other than 99 formats five values (major, minor, build, a resolved
            // suffix, then the revision), while revision 99 formats only major, minor and build.
            if (version.Revision != 99) {
                return string.Format(StringResolver.ResolveString(-406592193), version.Major, version.Minor, version.Build, suffix, version.Revision);
            }

            return string.Format(StringResolver.ResolveString(-406592172), (object)version.Major, (object)version.Minor, (object)version.Build);
        }
    }

    public static DateTime? GetSigningTime() {
        // Uses the entry assembly's location rather than the executing assembly, so the file
        // checked is the one that was launched.
        FileInspector inspector = new FileInspector(Assembly.GetEntryAssembly().Location);
        SignatureCheckResult checkResult = inspector.Validate(RevocationChecking.Offline);

        // Any result other than Valid gives DateTime.MaxValue, not null; null is returned only
        // when a valid file lists no signatures.
        if (checkResult != SignatureCheckResult.Valid) {
            return DateTime.MaxValue;
        }

        var signatures = inspector.GetSignatures().ToList<AuthenticodeSignature>();

        if (!ListHelper.HasItems(signatures)) {
            return null;
        }

        // Signatures and their timestamps are walked in order, and the first timestamp that has a
        // value wins; its DateTime is returned, with the offset dropped.
        foreach (AuthenticodeSignature signature in signatures) {
            foreach (var timestamp in signature.TimestampSignatures)
            {
                DateTimeOffset? timestampTime = timestamp.TimestampDateTime;
                if (timestampTime != null) {
                    DateTimeOffset? signedAt = timestamp.TimestampDateTime;
                    return new DateTime?(signedAt.Value.DateTime);
                }
            }
        }

        // Signatures without any timestamp also end here with DateTime.MaxValue.
        return DateTime.MaxValue;
    }

    public static string GetAdditionalText() {
        return string.Empty;
    }
}
