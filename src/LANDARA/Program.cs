using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Utilities;

namespace LANDARA
{
	static class Program
	{
		public static CPUIDSDK pSDK;
		private static FileStream _instanceLock;

		/// <summary>
		/// Named mutexes do not cross processes under Mono, so the first instance also locks a file in the
		/// temp folder, which a second one then cannot lock.
		/// </summary>
		private static bool _LockInstance()
		{
			try
			{
				_instanceLock = new FileStream(Path.Combine(Path.GetTempPath(), "LANDARA.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
				_instanceLock.Lock(0, 1);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			int intTimeFuse = 0;
			int LastError = 0;
			int LastErrorLocation = 0;
			bool b;

			ExceptionLogger logger = new ExceptionLogger();

			WebsiteLogger websiteLog = new WebsiteLogger();
			websiteLog.Url = "http://www.vendor-site.example/exception.php";
			websiteLog.QueryString = "msg={0}";


			logger.AddLogger(new TextFileLogger());
			logger.AddLogger(websiteLog);

			bool single;
			// A named mutex limits the program to one instance. A second launch finds it already
			// owned and exits without any message.
			using(Mutex m = new Mutex(true, "LANDARA", out single))
			{
				if (single && _LockInstance())
				{
					Splash.Start();
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);

					pSDK = new CPUIDSDK();

					b = pSDK.CreateInstance();

					b = pSDK.Init("", "occtaux.dll", 65535u, ref LastError, ref LastErrorLocation);

					// If the CPU library fails to initialise, the main form is never shown, but
					// the splash is still stopped and the SDK released.
					if (b)
					{
						pSDK.GetDllVersion(ref intTimeFuse);
						System.Windows.Forms.Application.EnableVisualStyles();
						System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
						System.Windows.Forms.Application.Run(new MainForm());
					}

					Splash.Stop();

					pSDK.Close();
					pSDK.DestroyInstance();
				}
			}
		}
	}
}
