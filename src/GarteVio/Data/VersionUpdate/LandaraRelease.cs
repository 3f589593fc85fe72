/*
 * Describes one downloadable release by id, version, edition, checksum and date. It builds its zip
 * file name and sorts by version alone through CompareTo.
 */
using System;

namespace GarteVio.Data.VersionUpdate
{
    public sealed class LandaraRelease : IComparable<LandaraRelease>
    {
        private string _id;
        private LandaraVersion _version;
        private LandaraEdition _edition;
        private string _checksum;
        private DateTime _releaseDate;

        public LandaraRelease()
        {
        }

        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        public LandaraVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public LandaraEdition Edition
        {
            get { return _edition; }
            set { _edition = value; }
        }

        public string Checksum
        {
            get { return _checksum; }
            set { _checksum = value; }
        }

        public DateTime ReleaseDate
        {
            get { return _releaseDate; }
            set { _releaseDate = value; }
        }

        /// <summary>
        /// The name joins LANDARA., the edition suffix from TestEditionExtensions,
        /// Version.VersionStr and .zip. Version must be set, or reading this throws
        /// NullReferenceException.
        /// </summary>
        public string Filename
            => "LANDARA." + TestEditionExtensions.GetEditionSuffix(Edition) + Version.VersionStr + ".zip";

        /// <summary>
        /// Releases with equal versions but different editions or dates compare as 0, and a null
        /// argument throws.
        /// </summary>
        public int CompareTo(LandaraRelease a)
        {
            return Version.CompareTo(a.Version);
        }
    }
}
