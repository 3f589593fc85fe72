/*
 * Provides one shared instance, created lazily on first use of Instance; creating it deletes any
 * existing debug.txt relative to the working directory.
 */
using System;
using System.IO;

namespace LANDARA.Debug
{
    class DebugFile
    {
        private string _debugFileName = "debug.txt";

        /// <summary>
        /// Private so callers must go through Instance, whose double-checked lock makes this delete
        /// run at most once per process.
        /// </summary>
        private DebugFile()
        {
            // Delete old logfile
            if (File.Exists(_debugFileName))
                File.Delete(_debugFileName);
        }

        public static DebugFile Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new DebugFile();
                        }
                    }
                }

                return instance;
            }
        }

        public void Write(string s)
        {
        }




        private static volatile DebugFile instance;
        private static object syncRoot = new Object();
    }
}
