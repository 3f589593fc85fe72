/*
 * Static settings shared across the application: theme colors, graph and layout sizes, file and
 * folder paths, and default alert limits per sensor class. SendMessage and ReleaseCapture wrap the
 * user32 calls used to drag or resize forms; once either finds user32 absent, a flag sends later
 * SendMessage calls to a managed loop that moves the form itself. Graph line colors and shader
 * complexity come from optional semicolon-separated files in the working directory, with built-in
 * defaults when a file is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Web;
using System.Security.Cryptography;
using Microsoft.Win32;
using LANDARA.DesignControls;
using System.Drawing.Imaging;
using Ionic.Zip;
using System.Drawing;
using System.Text.RegularExpressions;

namespace LANDARA
{
	static class Global
	{
		public const int WM_NCLBUTTONDOWN = 161;
		public const int HT_CAPTION = 2;
		public const int HTCAPTION = HT_CAPTION;
		public const int HTBOTTOMLEFT = 16;
		public const int HTBOTTOMRIGHT = 17;
		public const int HTLEFT = 10;
		public const int HTRIGHT = 11;
		public const int HTBOTTOM = 15;

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int _SendMessage(IntPtr hWnd, int Ms, int wParam, int lParam);

		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		private static extern bool _ReleaseCapture();

		/// <summary>
		/// Set once a user32 call fails to load and never cleared, so the native SendMessage is not
		/// tried again after that.
		/// </summary>
		private static bool _noUser32;

		/// <summary>
		/// Where user32 is missing (Mono on Linux, where ReleaseCapture is not found), a WM_NCLBUTTONDOWN
		/// moves or resizes the form here, following the mouse until the left button is released.
		/// </summary>
		public static int SendMessage(IntPtr hWnd, int Ms, int wParam, int lParam)
		{
			if (!_noUser32) {
				try {
					return _SendMessage(hWnd, Ms, wParam, lParam);
				} catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) {
					_noUser32 = true;
				}
			}
			// The fallback acts only on WM_NCLBUTTONDOWN sent to a handle that belongs to a Form;
			// any other message is dropped and 0 is returned.
			Form form = Control.FromHandle(hWnd) as Form;
			if (form != null && Ms == WM_NCLBUTTONDOWN)
				_DragWindow(form, wParam);
			return 0;
		}

		public static bool ReleaseCapture()
		{
			try {
				return _ReleaseCapture();
			} catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) {
				_noUser32 = true;
				return false;
			}
		}

		private static void _DragWindow(Form form, int hitTest)
		{
			// The start position and bounds are captured once, and each pass rebuilds the
			// rectangle from them plus the total mouse offset, so rounding never accumulates.
			// Example: HTLEFT with the mouse moved from (100, 50) to (130, 60) gives X + 30 and
			// Width - 30, while the top edge stays put.
			Point start = Control.MousePosition;
			Rectangle bounds = form.Bounds;
			while (Control.MouseButtons == MouseButtons.Left && !form.IsDisposed) {
				int dx = Control.MousePosition.X - start.X, dy = Control.MousePosition.Y - start.Y;
				Rectangle r = bounds;
				if (hitTest == HT_CAPTION)
					r.Offset(dx, dy);
				if (hitTest == HTLEFT || hitTest == HTBOTTOMLEFT) {
					r.X += dx;
					r.Width -= dx;
				}
				if (hitTest == HTRIGHT || hitTest == HTBOTTOMRIGHT)
					r.Width += dx;
				if (hitTest == HTBOTTOM || hitTest == HTBOTTOMLEFT || hitTest == HTBOTTOMRIGHT)
					r.Height += dy;
				form.Bounds = r;
				// DoEvents lets the form repaint and handle pending messages while the button is
				// held; the sleep spaces the passes by at least 10 ms.
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		public static Color MainFormColor = Color.FromArgb(138, 17, 17);
		public static Color PanelBackColor = Color.FromArgb(174, 22, 22);
		public static Color TransparentColor = Color.Purple;

		public static string Version = "4.0.0.b05";
		public static DesignControls.HelpGroup HelpGroup = null;
		public static int ReadingsPerPreviewGraph = 60;
		public static int MaxGraphLines = 4;
		public static int MaxGraphsPerColumn = 4;
		public static int MonitoringThreadSleepTime = 1000;

		public static int GraphPanelSize = 100;
		public static int GraphPanelChartSize = 46;
		public static int GraphSize = 100;
		public static int GraphMarginSize = 10;

		public static Color[] GraphLineColor {
			get {
				// The file is read only while no colors are cached; a missing file leaves the
				// cache null, so each get checks again and returns the defaults.
				if (ParsedGraphLineColor == null && !_LoadColorSettings())
					return DefaultGraphLineColor;

				return ParsedGraphLineColor;
			}
		}
		public static Color[] DefaultGraphLineColor = new Color[]{Color.BlanchedAlmond, Color.LightBlue,
			Color.Khaki, Color.Pink, Color.LightGreen, Color.Yellow, Color.Violet, Color.YellowGreen,
			Color.AliceBlue, Color.Firebrick, Color.MediumBlue, Color.SandyBrown };
		private static Color[] ParsedGraphLineColor = null;

		/// <summary>
		/// Upper alert limit: fans 10000; temperatures 110 when the name contains GPU in any case
		/// and 85 otherwise; voltages 30% above the given value, so 1.2 gives 1.56; any other class
		/// 85.
		/// </summary>
		public static double SensorDefaultMaxAlertValue(SensorClass sensorClass, double value, string name)
		{
			switch (sensorClass) {
				case SensorClass.Fan:
					return 10000;
				case SensorClass.Temp:
					if (name.IndexOf("GPU", StringComparison.CurrentCultureIgnoreCase) >= 0)
						return 110.0;
					else
						return 85.0;
				case SensorClass.Volt:
					return value * 1.3;
				default:
					return 85.0;
			}
		}

		/// <summary>
		/// The lower limit is 0 except for voltages, where it is 70% of the value, so 1.2 gives
		/// 0.84.
		/// </summary>
		public static double SensorDefaultMinAlertValue(SensorClass sensorClass, double value)
		{
			switch (sensorClass) {
				case SensorClass.Fan:
					return 0.0;
				case SensorClass.Temp:
					return 0.0;
				case SensorClass.Volt:
					return value * 0.7;
				default:
					return 0.0;
			}
		}

		public static string GraphFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/LANDARA";
		public static int BigGraphMaxNumberOfPoints = 80000;
		public static int BigGraphMinuteHourThreshold = 6 * 60;
		public static int BigGraphSecondMinuteThreshold = 3;
		public static int BigGraphNumYMajorTicks = 20;
		public static int BigGraphNumYMinorTicks = 40;
		public static Color BigGraphLineColor = Color.FromArgb(161, 22, 22);
		public static Color BigGraphRefLineColor = Color.FromArgb(0x00, 0xFF, 0x00);
		public static Color BigGraphTitleColor = Color.Blue;
		public static Color BigGraphSubTitleColor = Color.Blue;
		public static Color BigGraphBackgroundColor = Color.FromArgb(255, 249, 235);

		public static string getDisabledStr()
		{
			return LANDARA.Translation.Translator.Instance._("Disabled");
		}

		public static Size getGraphSize()
		{
			return new Size(900, 600);
		}

		/// <summary>
		/// Returns the path where the graphs are saved.
		/// </summary>
		/// <returns></returns>
		public static string GetGraphPath()
		{
			// Each calendar day gets its own subfolder under Documents\LANDARA, named yyyy-MM-dd.
			return Environment.GetFolderPath(Environment.SpecialFolder.Personal)
				+ "/LANDARA/" + DateTime.Now.ToString("yyyy-MM-dd") + "/";
		}

		public static string RemoveSpecialChars(string filename)
		{
			// Builds one character class from every character the platform forbids in file names,
			// escaped for regex use, and removes each match, so on Windows "a:b?.png" becomes
			// "ab.png".
			string escapedFileName = String.Format("[{0}]",
				Regex.Escape(new string(Path.GetInvalidFileNameChars())));
			const RegexOptions options = RegexOptions.Compiled |
				RegexOptions.Singleline | RegexOptions.CultureInvariant;
			Regex removeInvalidChars = new Regex(escapedFileName, options);

			return removeInvalidChars.Replace(filename, "");
		}

		private static bool _LoadColorSettings()
		{
			if (!File.Exists("linecolor.csv"))
				return false;

			List<Color> colorList = new List<Color>();
			using (StreamReader sr = new StreamReader("linecolor.csv")) {
				string line;
				while ((line = sr.ReadLine()) != null) {
					// Each line is r;g;b, and extra fields are ignored; lines with fewer than
					// three fields or a non-integer part are skipped.
					string[] values = line.Split(';');
					if (values.Length >= 3) {
						int r, g, b;
						if ((int.TryParse(values[0], out r)) && (int.TryParse(values[1], out g))
							&& (int.TryParse(values[2], out b)))
							colorList.Add(Color.FromArgb(r, g, b));
					}
				}
				// Colors keep file order; an existing file with no valid line still caches an
				// empty array and makes the method return true.
				ParsedGraphLineColor = colorList.ToArray();
			}
			return true;
		}

		public static int GetOptimalShaderComp(string cardName)
		{
			if (!File.Exists("ShaderComplexity.csv"))
				return 3;

			string line;
			using (StreamReader sr = new StreamReader("ShaderComplexity.csv")) {
				while ((line = sr.ReadLine()) != null) {
					string[] values = line.Split(';');
					// Lines are pattern;value, matched against the card name without regard to
					// case. The first matching line decides, and a non-integer value there gives 3
					// rather than reading on.
					if (values.Length == 2) {
						Wildcard w = new Wildcard(values[0], RegexOptions.IgnoreCase);
						if (w.IsMatch(cardName)) {
							Int32 opt = 3;
							if (Int32.TryParse(values[1], out opt))
								return opt;
							else
								return 3;
						}
					}
				}
			}

			return 3;
		}

		public static int MinInfoGroupSize = 17;

		// Format for the sys. info frequency box
		public static string SysInfoFreqFormat = "######0.0";
		public static string SysInfoPercentFormat = "##0.00";

		// Paths of LANDARA components
		public static string CPUOCCTTestPath = "bin/CPUOCCT/CPUOCCT.exe";

		// Interval in between tests
		public static int TestThreadSleepTime = 200;

		// Language files
		public static string LanguageFilesFolder = "locale/";
		public static string LanguageNameKey = "LangName";
		public static char TranslationSeparator = '=';

		public static bool PointIsOnScreen(Point pt, Int32 Margin)
		{
			Screen[] AllScreens = Screen.AllScreens;
			foreach (Screen screen in AllScreens) {
				// Margin shifts the point right and down before each screen's working area is
				// tested; with margin 20, (1890, 500) is checked as (1910, 520), which a 1920-wide
				// area at the origin contains.
				if (screen.WorkingArea.Contains(pt.X + Margin, pt.Y + Margin))
					return true;
			}
			return false;
		}

		public static int TTRUE = 1;
		public static int FFALSE = 2;

		public static string MonPluginPath = "Plugins/";
	}
}
