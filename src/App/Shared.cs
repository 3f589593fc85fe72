namespace App
{
    namespace Models
    {

        /// <summary>
        /// Area identification
        /// </summary>
        public enum AppArea
        {
            /// <summary>
            /// Members take implicit values by position, so TestingArea is 0 and is what
            /// default(AppArea) or an unset field yields. Unlike the update enums below, this type
            /// has no string converter, so inserting or reordering members changes the numbers of
            /// every member after it.
            /// </summary>
            TestingArea,
            MonitoringArea,
            SysInfoArea,
            SettingsArea,
            BenchmarkArea
        }

        /// <summary>
        /// Corresponds to result tab of the Software tester
        /// </summary>
        public enum ComponentKind
        {
            /// <summary>
            /// Software is 0 and Hardware is 1, so an unset ComponentKind selects the Software tab;
            /// swapping these two swaps their numeric values.
            /// </summary>
            Software,
            Hardware
        }

        /// <summary>
        /// States for stress testing
        /// </summary>
        public enum UploadStatus
        {
            /// <summary>
            /// Any error happen (also log errors)
            /// </summary>
            Error,

            /// <summary>
            /// Upload testing results is disabled for the session
            /// </summary>
            UploadDisabled,

            /// <summary>
            /// License is invalid
            /// </summary>
            LicenseInvalid,

            /// <summary>
            /// Upload is not available because user wanted it that way (in session)
            /// </summary>
            NoUpload,

            /// <summary>
            /// Uploading
            /// </summary>
            Uploading,

            /// <summary>
            /// Uploaded and rank retrieved
            /// </summary>
            ShowRank
        }

        /// <summary>
        /// Monitoring types
        /// </summary>
        public enum MonitoringType
        {
            /// <summary>
            /// The LANDARA program generate the load to a PC
            /// </summary>
            LANDARA,

            /// <summary>
            /// Else
            /// </summary>
            Garlelix,
        }


        #region Global variables

        /// <summary>
        /// Accept remote files states
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum UpdateChannel
        {
            /// <summary>
            /// remote file download disabled
            /// </summary>
            Disabled,

            /// <summary>
            /// only stable releases are recommended
            /// </summary>
            Stable,

            /// <summary>
            /// testing releases are available as well as the stable
            /// </summary>
            StableAndTesting
        }

        /// <summary>
        /// Enable checking updates enum
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum SelectionScope
        {
            /// <summary>
            /// Check for updates state: All
            /// </summary>
            All,

            /// <summary>
            /// Check for updates state: OnlyChecked
            /// </summary>
            OnlyChecked
        }

        #endregion
    }
}
