/*
 * Event data carrying the current and newer version numbers as strings.
 */
using System;

namespace GarteVio.Models.VersionUpdate
{
    public class NewerVersionAvailableArgs : EventArgs
    {
        public string CurrentVersionStr { get; set; }
        public string NewerVersionStr { get; set; }
    }
}
