/*
 * Acts as the main application window, bound to the main view model, and drives its own chrome.
 * Title-bar and border handlers move, maximize, restore and resize it, and WindowState is kept in
 * step with the view model's IsMaximized in both directions. A Win32 message hook, added once the
 * window handle exists, limits the maximized size to the monitor's work area. The Skin setting
 * swaps one of two prebuilt skin dictionaries into the resources. After the first render, the
 * frame grid is sized to the layout grid, and the command-line mode picks an area and may start a
 * test.
 */
namespace App.Ui
{
    using Microsoft.Win32;
    using GarteVio.Data.Settings;
    using GarteVio.Models.CommandLine;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;
    using MaterialDesignThemes.Wpf;

    public sealed partial class MainWindow : Window
	{
		/// <summary>
		/// Holds two 32-bit coordinates, laid out sequentially so it marshals inside MINMAXINFO.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			public int x;

			public int y;

			public POINT(int x, int y)
			{
				this.x = x;
				this.y = y;
			}
		}

		/// <summary>
		/// Declared as a class so it is passed by reference to GetMonitorInfo, which writes
		/// rcMonitor and rcWork into it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public class MONITORINFO
		{
			/// <summary>
			/// Preset to the marshaled size of this class, because GetMonitorInfo requires cbSize
			/// before it fills the structure.
			/// </summary>
			public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));

			public RECT rcMonitor;

			public RECT rcWork;

			public int dwFlags;
		}

		/// <summary>
		/// Right and bottom are edges, not sizes, so Width and Height are differences. For example,
		/// left 100 and right 300 gives a Width of 200.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;

			public int top;

			public int right;

			public int bottom;

			public static readonly RECT Empty;

			public int Width => Math.Abs(right - left);

			public int Height => bottom - top;

			/// <summary>
			/// A rectangle counts as empty when its width or height is zero or negative, such as
			/// left 10 with right 10.
			/// </summary>
			public bool IsEmpty
			{
				get
				{
					if (left >= right)
					{
						return true;
					}
					if (top >= bottom)
					{
						return true;
					}
					return false;
				}
			}

			public RECT(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			public RECT(RECT rcSrc)
			{
				left = rcSrc.left;
				top = rcSrc.top;
				right = rcSrc.right;
				bottom = rcSrc.bottom;
			}

			public override string ToString()
			{
				// Empty is the default value with all four edges zero, so any rectangle with those
				// edges prints as empty.
				if (this == Empty)
				{
					return "RECT {Empty}";
				}
				return "RECT { left : " + left + " / top : " + top + " / right : " + right + " / bottom : " + bottom + " }";
			}

			public override bool Equals(object obj)
			{
				if (!(obj is RECT))
				{
					return false;
				}
				return this == (RECT)obj;
			}

			public override int GetHashCode()
			{
				return left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
			}

			/// <summary>
			/// Compares all four edges by value. Equals and != both delegate to this operator.
			/// </summary>
			public static bool operator ==(RECT rect1, RECT rect2)
			{
				if (rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right)
				{
					return rect1.bottom == rect2.bottom;
				}
				return false;
			}

			public static bool operator !=(RECT rect1, RECT rect2)
			{
				return !(rect1 == rect2);
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct MINMAXINFO
		{
			public POINT ptReserved;

			public POINT ptMaxSize;

			public POINT ptMaxPosition;

			public POINT ptMinTrackSize;

			public POINT ptMaxTrackSize;
		}

		/// <summary>
		/// Values run consecutively from 61441 (Left) to 61448 (BottomRight). The border handlers
		/// pass 61442, 61446 and 61448, which are the values of Right, Bottom and BottomRight.
		/// </summary>
		private enum ResizeDirection
		{
			Left = 61441,
			Right,
			Top,
			TopLeft,
			TopRight,
			Bottom,
			BottomLeft,
			BottomRight
		}

		private readonly IMainViewModel _viewModel;

		private readonly IBrowserLinkViewModel _serviceMonitoring;

		private readonly IStateStore _stateStore;

		private readonly ICommandLineOptions _commandLineOptions;

		private readonly SettingsProvider _settingsProvider;

		private readonly CollectorContext _collectorContext;

		private readonly object _syncRoot;

		/// <summary>
		/// Both skin dictionaries are built once in the constructor, so SetSkin swaps the same two
		/// instances in and out.
		/// </summary>
		private readonly SkinResourceDictionary _DarkSkin;

		private readonly SkinResourceDictionary _GarleLixSkin;

		[DllImport("user32")]
		internal static extern bool GetMonitorInfo(IntPtr hMonitor, MONITORINFO lpmi);

		[DllImport("User32")]
		internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		public MainWindow(IMainViewModel viewModel, IBrowserLinkViewModel serviceMonitoring, IStateStore stateStore, ICommandLineOptions commandLineOptions, SettingsProvider settingsProvider, CollectorContext collectorContext)
		{
			_viewModel = viewModel;
			_serviceMonitoring = serviceMonitoring;
			_stateStore = stateStore;
			_commandLineOptions = commandLineOptions;
			_settingsProvider = settingsProvider;
			_collectorContext = collectorContext;
			_syncRoot = new object();
			// Must run before dialogHost, the grids or SetSkin are used, because those elements
			// come from the XAML.
			InitializeComponent();
			dialogHost.Identifier = StringResolver.ResolveString(-406625039);
			base.Icon = BitmapFrame.Create(new Uri("pack://application:,,,/LANDARA;component/Images/dce_zSFWUFR7L5LD8Y662T3QQWM29WQ2LBYC569ND.ico"));
			base.DataContext = viewModel;
			// The message hook needs a window handle, which exists only from SourceInitialized
			// onward, so the hook is attached there.
			base.SourceInitialized += OnSourceInitialized;
			base.StateChanged += OnStateChanged;
			_viewModel.PropertyChanged += ViewModelOnPropertyChanged;
			base.WindowState = (viewModel.IsMaximized ? WindowState.Maximized : WindowState.Normal);
			_settingsProvider.GetSettings().PropertyChanged += OnApplySettingsPropertyChanged;
			_DarkSkin = new SkinResourceDictionary
			{
				SourceUri = new Uri("/LANDARA;component/Themes/Skins/dce_zIMZ85W2NY3GQA39J3GQ7XIFXO605F4Q9GB1XEDZI.xaml", UriKind.Relative)
			};
			_GarleLixSkin = new SkinResourceDictionary
			{
				SourceUri = new Uri("/LANDARA;component/Themes/Skins/dce_zFVLF7C9F58IL2088HW01KXYS4IY5KO19TFMGWGPB.xaml", UriKind.Relative)
			};
			// Before layout, layoutGrid.ActualHeight is 0, so this first call sets the frame
			// height to 0 for Garlelix or 5 for the dark skin. The height stays there until a size
			// change or the first render resets it.
			SetSkin(_settingsProvider.GetSettings().Skin);
		}

		protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
		{
			return new MainWindowAutomationPeer(this);
		}

		private void OnApplySettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Skin")
			{
				SetSkin(_settingsProvider.GetSettings().Skin);
			}
		}

		private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsMaximized")
			{
				base.WindowState = (_viewModel.IsMaximized ? WindowState.Maximized : WindowState.Normal);
			}
		}

		private void OnCloseClick(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void OnMinimizeClick(object sender, RoutedEventArgs e)
		{
			base.WindowState = WindowState.Minimized;
		}

		/// <summary>
		/// Setting IsMaximized may already maximize the window through ViewModelOnPropertyChanged.
		/// The direct assignment makes the outcome the same either way.
		/// </summary>
		private void OnMaximizeClick(object sender, RoutedEventArgs e)
		{
			((IMainViewModel)base.DataContext).IsMaximized = true;
			base.WindowState = WindowState.Maximized;
		}

		private void OnRestoreClick(object sender, RoutedEventArgs e)
		{
			// OnStateChanged already clears IsMaximized once the state is Normal. This explicit
			// set leaves the flag false either way.
			base.WindowState = WindowState.Normal;
			((IMainViewModel)base.DataContext).IsMaximized = false;
		}

		private void OnTitleBarMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// DragMove throws when the left button is not pressed, for example on a right-click,
			// so any failure here is ignored and the window stays where it is.
			try
			{
				DragMove();
			}
			catch
			{
			}
		}

		private void OnTitleBarMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Toggles based on the view model's flag rather than WindowState, and reuses the
			// button handlers so both stay in step.
			if (((IMainViewModel)base.DataContext).IsMaximized)
			{
				OnRestoreClick(sender, new RoutedEventArgs());
			}
			else
			{
				OnMaximizeClick(sender, new RoutedEventArgs());
			}
		}

		/// <summary>
		/// Stops the view model's schedule service while the window closes. The close itself is not
		/// cancelled here.
		/// </summary>
		private void OnWindowClosing(object sender, CancelEventArgs e)
		{
			((IMainViewModel)base.DataContext).StopScheduleService();
		}

		private void OnContentRendered(object sender, EventArgs e)
		{
			_collectorContext.CompleteRun();
			_collectorContext.CancelRun();
			// By ContentRendered the layout grid has measured sizes, so the frame grid is matched
			// to it. The dialog host is then handed to the view model, and only after that is the
			// command line applied.
			windowFrameGrid.Width = layoutGrid.ActualWidth;
			windowFrameGrid.Height = layoutGrid.ActualHeight;
			_viewModel.OnDialogOpened(dialogHost);
			ApplyCommandLine();
		}

		/// <summary>
		/// Opens the area of the command line's verb, and starts its schedule when --auto-start
		/// asks for it.
		/// </summary>
		private void ApplyCommandLine()
		{
			System.Windows.Input.ICommand start = null;
			switch (_commandLineOptions.GetMode())
			{
				case CommandLineMode.Test:
					_viewModel.SelectedArea = AreaEnum.TestingArea;
					// If the test arguments have no ScheduleFile, including an empty string, the
					// simple schedule's start command is used; otherwise the complex schedule's is
					// used.
					start = string.IsNullOrEmpty(_commandLineOptions.GetTestArguments().ScheduleFile) ? _viewModel.TestingAreaUserControlViewModel.SimpleScheduleUserControlViewModel.StartTestCommand : _viewModel.TestingAreaUserControlViewModel.ComplexScheduleUserControlViewModel.StartTestCommand;
					break;
				case CommandLineMode.StabilityCertificate:
					_viewModel.SelectedArea = AreaEnum.StabilityCertificateArea;
					start = _viewModel.TestingAreaUserControlViewModel.StabilityCertificateUserControlViewModel.StartTestCommand;
					break;
				case CommandLineMode.Benchmark:
					_viewModel.SelectedArea = AreaEnum.BenchmarkArea;
					// Benchmark only selects its area. Its start command stays null, so auto-start
					// never fires for it or for any mode not listed.
					break;
			}
			// Auto-start needs all of these: common arguments that are not null with AutoStart
			// true, a start command, and CanExecute returning true.
			if (_commandLineOptions.GetCommonArguments()?.AutoStart == true && start != null && start.CanExecute(null))
			{
				start.Execute(null);
			}
		}

		private void OnDialogHostLoaded(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Acts only on the message whose data WmGetMinMaxInfo edits. handled stays false, so
		/// default processing continues with the edited values.
		/// </summary>
		private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (msg == 36)
			{
				WmGetMinMaxInfo(hwnd, lParam);
				handled = false;
			}
			return (IntPtr)0;
		}

		private void OnSourceInitialized(object sender, EventArgs e)
		{
			WindowInteropHelper windowInteropHelper = new WindowInteropHelper(this);
			HwndSource.FromHwnd(windowInteropHelper.Handle).AddHook(WindowProc);
		}

		private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
		{
			// Copies the native structure out, edits the maximized position and size, and writes
			// it back to the same pointer.
			MINMAXINFO minmaxInfo = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
			IntPtr intPtr = MonitorFromWindow(hwnd, 2);
			// If no monitor is returned, the structure is written back unchanged.
			if (intPtr != IntPtr.Zero)
			{
				MONITORINFO minfo = new MONITORINFO();
				GetMonitorInfo(intPtr, minfo);
				RECT rcWork = minfo.rcWork;
				RECT rcMonitor = minfo.rcMonitor;
				// Position is taken relative to the monitor, and size is the work area. For
				// example, on a 1920-wide monitor with a 40-pixel reserved strip on the left, the
				// work area runs from 40 to 1920, so ptMaxPosition.x is 40 and ptMaxSize.x is
				// 1880.
				minmaxInfo.ptMaxPosition.x = Math.Abs(rcWork.left - rcMonitor.left);
				minmaxInfo.ptMaxPosition.y = Math.Abs(rcWork.top - rcMonitor.top);
				minmaxInfo.ptMaxSize.x = Math.Abs(rcWork.right - rcWork.left);
				minmaxInfo.ptMaxSize.y = Math.Abs(rcWork.bottom - rcWork.top);
			}
			// MINMAXINFO holds only integers, so fDeleteOld has nothing to free.
			Marshal.StructureToPtr(minmaxInfo, lParam, fDeleteOld: true);
		}

		private void OnScreenshotClick(object sender, RoutedEventArgs e)
		{
			bool? expected = true;
			// The sender's ToolTip must be a ToolTip object rather than plain content, or the cast
			// fails.
			ToolTip toolTip = (ToolTip)((FrameworkElement)sender).ToolTip;
			toolTip.IsOpen = false;
			using Bitmap bitmap = ScreenCapture.CaptureWindow(Process.GetCurrentProcess().MainWindowHandle);
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "PNG (*.png)|*.png";
			saveFileDialog.InitialDirectory = _settingsProvider.GetSettings().SaveScreenshotPath;
			// The default name carries the local time to the second, so screenshots taken a second
			// apart get different names.
			saveFileDialog.FileName = "LANDARA_Screenshot_" + DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss") + ".png";
			saveFileDialog.Title = "Save Screenshot";
			SaveFileDialog saveFileDialog2 = saveFileDialog;
			bool? result = saveFileDialog2.ShowDialog();
			// ShowDialog returns false or null on cancel, and only true leads to saving.
			if (!(result == expected))
			{
				return;
			}
			bitmap.Save(saveFileDialog2.FileName, ImageFormat.Png);
			// The chosen folder is stored so the next dialog opens there.
			_settingsProvider.GetSettings().SaveScreenshotPath = Path.GetDirectoryName(saveFileDialog2.FileName);
		}

		private void OnCornerBorderPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			HwndSource hwndSource = PresentationSource.FromVisual((System.Windows.Media.Visual)sender) as HwndSource;
			// Starts a system resize from the bottom-right corner, since this wParam equals
			// ResizeDirection.BottomRight. The frame grid is re-matched to the layout grid after
			// SendMessage returns.
			SendMessage(hwndSource.Handle, 274u, (IntPtr)61448, IntPtr.Zero);
			windowFrameGrid.Width = layoutGrid.ActualWidth;
			windowFrameGrid.Height = layoutGrid.ActualHeight;
		}

		private void OnBottomBorderPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			HwndSource hwndSource = PresentationSource.FromVisual((System.Windows.Media.Visual)sender) as HwndSource;
			// Works like the corner handler, with the value of ResizeDirection.Bottom.
			SendMessage(hwndSource.Handle, 274u, (IntPtr)61446, IntPtr.Zero);
			windowFrameGrid.Width = layoutGrid.ActualWidth;
			windowFrameGrid.Height = layoutGrid.ActualHeight;
		}

		private void OnRightBorderPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			HwndSource hwndSource = PresentationSource.FromVisual((System.Windows.Media.Visual)sender) as HwndSource;
			// Works like the corner handler, with the value of ResizeDirection.Right.
			SendMessage(hwndSource.Handle, 274u, (IntPtr)61442, IntPtr.Zero);
			windowFrameGrid.Width = layoutGrid.ActualWidth;
			windowFrameGrid.Height = layoutGrid.ActualHeight;
		}

		private void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Resets both frame dimensions to the layout grid on every size change, which also
			// replaces the plus-or-minus-five height set by SetSkin.
			windowFrameGrid.Width = layoutGrid.ActualWidth;
			windowFrameGrid.Height = layoutGrid.ActualHeight;
		}

		private void SetSkin(SkinEnum skin)
		{
			// Removes at most one old skin: the first merged dictionary whose Source contains
			// "Skin". A dictionary with a null Source is never matched.
			ResourceDictionary theme = base.Resources.MergedDictionaries.FirstOrDefault((ResourceDictionary r) => r.Source != null && r.Source.OriginalString.Contains("Skin"));
			if (theme != null)
			{
				base.Resources.MergedDictionaries.Remove(theme);
			}
			// Any SkinEnum value other than Garlelix falls back to the dark skin.
			base.Resources.MergedDictionaries.Add(skin == SkinEnum.Garlelix ? _GarleLixSkin : _DarkSkin);
			// The frame grid is resized by 5 units per skin, shrinking for Garlelix and growing
			// for the dark skin, and is clamped at zero so a window not yet laid out never gets a
			// negative height.
			windowFrameGrid.Height = ((skin == SkinEnum.Garlelix) ? ((layoutGrid.ActualHeight - 5.0 > 0.0) ? (layoutGrid.ActualHeight - 5.0) : 0.0) : ((layoutGrid.ActualHeight + 5.0 > 0.0) ? (layoutGrid.ActualHeight + 5.0) : 0.0));
		}

		private void OnStateChanged(object sender, EventArgs e)
		{
			// Minimized is skipped, so minimizing a maximized window leaves IsMaximized true.
			if (base.WindowState != WindowState.Minimized)
			{
				((IMainViewModel)base.DataContext).IsMaximized = (base.WindowState == WindowState.Maximized);
			}
		}
	}
}
