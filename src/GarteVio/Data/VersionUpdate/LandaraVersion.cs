/*
 * Holds a four-part version number plus a release type, parses it from dotted text in two ways,
 * formats it back through VersionStr and orders versions in CompareTo. The constructor reads an
 * alpha or beta word in the fourth part, while ParseVersion reads a plain number there and treats
 * 99 as stable. Both parsers stop at the last part present and leave later fields at 0.
 * Convert.ToInt32 throws FormatException when a part is not a number.
 */
using System;

namespace GarteVio.Data.VersionUpdate
{
    public sealed class LandaraVersion : IComparable<LandaraVersion>
    {
        private int _major;
        private int _minor;
        private int _build;
        private int _revision;
        private LandaraReleaseType _type;

        public LandaraVersion()
        {
        }

        // Versions with or without revision can be parsed.
        public LandaraVersion(string version)
        {
            var versionParts = version.Split('.');

            Type = LandaraReleaseType.Stable;

            if (versionParts.Length == 0)
            {
                return;
            }

            Major = Convert.ToInt32(versionParts[0]);

            if (versionParts.Length == 1)
            {
                return;
            }

            Minor = Convert.ToInt32(versionParts[1]);

            if (versionParts.Length == 2)
            {
                return;
            }

            Build = Convert.ToInt32(versionParts[2]);

            if (versionParts.Length == 3)
            {
                return;
            }

            var r = versionParts[3];

            // A fourth part such as alpha3 sets Alpha and removes the word, leaving 3 for
            // Revision, so 1.2.3.beta4 gives 1, 2, 3, Beta and 4.
            if (r[0] is 'a' or 'A')
            {
                Type = LandaraReleaseType.Alpha;

                r = r.Replace("alpha", string.Empty).Replace("Alpha", string.Empty);
            }

            if (r[0] is 'b' or 'B')
            {
                Type = LandaraReleaseType.Beta;

                r = r.Replace("beta", string.Empty).Replace("Beta", string.Empty);
            }

            Revision = Convert.ToInt32(r);
        }

        public int Major
        {
            get { return _major; }
            set { _major = value; }
        }

        public int Minor
        {
            get { return _minor; }
            set { _minor = value; }
        }

        public int Build
        {
            get { return _build; }
            set { _build = value; }
        }

        public int Revision
        {
            get { return _revision; }
            set { _revision = value; }
        }

        public LandaraReleaseType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public static LandaraVersion ParseVersion(string versionStr)
        {
            var version = new LandaraVersion();

            var versionParts = versionStr.Split('.');

            version.Type = LandaraReleaseType.Stable;

            if (versionParts.Length == 0)
            {
                return version;
            }

            version.Major = Convert.ToInt32(versionParts[0]);

            if (versionParts.Length == 1)
            {
                return version;
            }

            version.Minor = Convert.ToInt32(versionParts[1]);

            if (versionParts.Length == 2)
            {
                return version;
            }

            version.Build = Convert.ToInt32(versionParts[2]);

            if (versionParts.Length == 3)
            {
                return version;
            }

            var revision = Convert.ToInt32(versionParts[3]);

            if (revision == 99)
            {
                return version;
            }

            version.Type = LandaraReleaseType.Beta;
            version.Revision = revision;

            return version;
        }

        public string VersionStr
        {
            get
            {
                if (Type == LandaraReleaseType.Stable)
                {
                    // Stable versions are formatted from Major, Minor and Build only, so their
                    // Revision is not shown.
                    return string.Format(StringResolver.ResolveString(-406592172), Major, Minor, Build);
                }

                // Other types also pass the type's suffix from ReleaseTypeExtensions.ToSuffix and
                // the revision to the format.
                return string.Format(StringResolver.ResolveString(-406592193), Major, Minor, Build, ReleaseTypeExtensions.ToSuffix(Type), Revision);
            }
        }

        public int CompareTo(LandaraVersion a)
        {
            // Parts are compared in the order Major, Minor, Build, and the first difference
            // decides; a null argument throws.
            var majorResult = this.Major.CompareTo(a.Major);
            if (majorResult != 0) return majorResult;

            var minorResult = this.Minor.CompareTo(a.Minor);
            if (minorResult != 0) return minorResult;

            var buildResult = this.Build.CompareTo(a.Build);
            if (buildResult != 0) return buildResult;

            // Type is compared by its enum values before Revision, so with equal Major, Minor and
            // Build every revision of one type ranks above or below every revision of another
            // type.
            if (this.Type > a.Type)
            {
                return 1;
            }

            if (this.Type < a.Type)
            {
                return -1;
            }

            var revisionResult = this.Revision.CompareTo(a.Revision);

            return revisionResult;
        }
    }
}
