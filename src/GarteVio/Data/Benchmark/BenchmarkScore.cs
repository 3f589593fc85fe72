/*
 * Base for benchmark score objects that raise change notifications. It wraps the current
 * TestResult, exposes that result's score and hash, and carries ranking, bar graph and upload
 * state. Assigning a new result resets the rank and upload fields before storing it, so ranks from
 * an earlier run are cleared when a new score arrives. Subclasses supply their test type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using GarteVio.Data.Tests;
using GarteVio.Helpers;
using GarteVio.Models;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Benchmark {
    public abstract class BenchmarkScore : NotifyPropertyChanged {
        private BenchmarkRank globalRank;
        private BenchmarkRank sameHardwareRank;
        private TestResult currentResult;
        private bool isUploading;
        private List<BarGraphItem> barGraphItems;

        public BenchmarkScore() {
            barGraphItems = new List<BarGraphItem>();
        }

        [JsonIgnore]
        public TestResult CurrentResult {
            get { return currentResult; }

            // The resets run before the store. GlobalRank and SameHardwareRank raise notifications
            // only if they held values, and IsUploading only if it was true. UploadDone, Success
            // and ErrorMessage are plain properties and raise none.
            set {
                GlobalRank = null;
                SameHardwareRank = null;
                IsUploading = false;
                UploadDone = false;
                Success = false;
                ErrorMessage = string.Empty;
                // Score is derived from CurrentResult, so it is raised as a dependent. Reassigning
                // the same instance still runs the resets above but raises nothing here.
                SetClassField(ref currentResult, value, new[] { "Score" }, nameof(CurrentResult));
            }
        }

        public bool IsUploading {
            get { return isUploading; }

            set { SetStructField(ref isUploading, value, null, nameof(IsUploading)); }
        }

        /// <summary>
        /// Falls back to 0 with no result, so ScoreStr always has a number to format.
        /// </summary>
        public int Score => CurrentResult?.Score ?? 0;

        public string ScoreStr => ScoreFormatter.FormatThousands(Score);

        public string Hash => CurrentResult?.Hash ?? string.Empty;

        public BenchmarkRank GlobalRank {
            get { return globalRank; }

            set { SetClassField(ref globalRank, value, null, nameof(GlobalRank)); }
        }

        public BenchmarkRank SameHardwareRank {
            get { return sameHardwareRank; }

            set { SetClassField(ref sameHardwareRank, value, null, nameof(SameHardwareRank)); }
        }

        public List<BarGraphItem> BarGraphItems {
            get { return barGraphItems; }

            set { SetClassField(ref barGraphItems, value, null, nameof(BarGraphItems)); }
        }

        [JsonIgnore]
        public bool UploadDone {
            get; set;
        }

        [JsonIgnore]
        public bool Success {
            get; set;
        }

        [JsonIgnore]
        public string ErrorMessage {
            get; set;
        }

        [JsonIgnore]
        public string Url {
            get; set;
        }

        [JsonIgnore]
        public bool LicenseValid {
            get; set;
        }

        public abstract TestType TestType {
            get;
        }
    }
}
