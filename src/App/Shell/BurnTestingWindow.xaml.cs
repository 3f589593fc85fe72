using App.Shell;
using MaterialDesignThemes.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using CheetNET.Wpf;

namespace App.Shell
{
    public sealed class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFO
        {
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));

            public RECT rcMonitor;

            public RECT rcWork;

            public int dwFlags = 0;
        }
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

        public struct RECT
        {
            public int left;

            public int top;

            public int right;

            public int bottom;

            public static readonly RECT Empty = default(RECT);

            public int Width => Math.Abs(right - left);

            public int Height => bottom - top;

            public bool IsEmpty => left >= right || top >= bottom;

            public override string ToString()
            {
                if (this == Empty)
                {
                    return ResourceStrings.GetString(-2145921110);
                }

                return ResourceStrings.GetString(-2145921465) + left + ResourceStrings.GetString(-2145921454) + top + ResourceStrings.GetString(-2145921438) + right + ResourceStrings.GetString(-2145921412) + bottom + ResourceStrings.GetString(-2145921527);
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

        public struct MINMAXINFO
        {
            public POINT ptReserved;

            public POINT ptMaxSize;

            public POINT ptMaxPosition;

            public POINT ptMinTrackSize;

            public POINT ptMaxTrackSize;
        }

        [DllImport("user32", EntryPoint = "GetMonitorInfo")]
        internal static extern bool GetMonitorInfo(nint hMonitor, MONITORINFO info);

        [DllImport("User32", EntryPoint = "MonitorFromWindow")]
        internal static extern nint MonitorFromWindow(nint hwnd, int flags);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern nint SendMessage(nint hWnd, uint msg, nint wParam, nint lParam);

        private readonly MainViewModel mainViewModel;

        private readonly ProgramContext programContext;

        private readonly ApplicationOptions applicationOptions;

        private readonly StartupSettings startupSettings;

        private readonly AppSettings appSettings;

        private readonly DisplayService displayService;

        internal Grid RootGrid;

        internal Grid ScaledGrid;

        private readonly object syncRoot;

        internal ErrorView SidePanel;

        internal ToolbarView Toolbar;

        private readonly SkinDictionary defaultSkinDictionary;

        private readonly SkinDictionary vendorSkinDictionary;

        private bool contentLoaded;

        public MainWindow(MainViewModel viewModel, ProgramContext context, ApplicationOptions options, StartupSettings startup, AppSettings settings, DisplayService display)
        {
            mainViewModel = viewModel;
            programContext = context;
            applicationOptions = options;
            startupSettings = startup;
            appSettings = settings;
            displayService = display;
            syncRoot = new object();
            InitializeComponent();
            Uri iconUri = new Uri(ResourceStrings.GetString(-2145921520), UriKind.Absolute);
            base.Icon = BitmapFrame.Create(iconUri);
            base.DataContext = viewModel;
            SourceInitialized += delegate
            {
                IntPtr handle = new WindowInteropHelper(this).Handle;
                HwndSource.FromHwnd(handle).AddHook(WndProc);
            };
            StateChanged += delegate
            {
                if (WindowState != WindowState.Minimized)
                {
                    ((MainViewModel)base.DataContext).IsMaximized = WindowState == WindowState.Maximized;
                }
            };
            mainViewModel.PropertyChanged += OnViewModelPropertyChanged;
            if (viewModel.IsMaximized)
            {
                WindowState = WindowState.Maximized;
            }
            else
            {
                WindowState = WindowState.Normal;
            }

            appSettings.GetUserSettings().PropertyChanged += OnSettingsPropertyChanged;
            defaultSkinDictionary = new SkinDictionary
            {
                SkinSource = new Uri(ResourceStrings.GetString(-2145911386), UriKind.Relative)
            };
            vendorSkinDictionary = new SkinDictionary
            {
                SkinSource = new Uri(ResourceStrings.GetString(-2145911716), UriKind.Relative)
            };
            ApplySkin(appSettings.GetUserSettings().Skin);
            Cheet cheet = new Cheet();
            PreviewKeyDown += cheet.OnKeyDown;
            cheet.Map(ResourceStrings.GetString(-2145921327), delegate
            {
                if (base.DataContext != null)
                {
                    SkinViewModel skinViewModel = base.DataContext as SkinViewModel;
                    if (skinViewModel != null)
                    {
                        skinViewModel.SkinCommand.Execute(null);
                    }
                }
            });
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MainWindowAutomationPeer(this);
        }

        private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ResourceStrings.GetString(-2145973127))
            {
                ApplySkin(appSettings.GetUserSettings().Skin);
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ResourceStrings.GetString(-2145940111))
            {
                if (mainViewModel.IsMaximized)
                {
                    WindowState = WindowState.Maximized;
                }
                else
                {
                    WindowState = WindowState.Normal;
                }
            }
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnMinimizeClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void OnMaximizeClick(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)base.DataContext).IsMaximized = true;
            WindowState = WindowState.Maximized;
        }

        private void OnRestoreClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Normal;
            ((MainViewModel)base.DataContext).IsMaximized = false;
        }

        private void OnTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch
            {
            }
        }

        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            ((MainViewModel)base.DataContext).HandleClosing();
        }

        private void OnWindowContentRendered(object sender, EventArgs e)
        {
            displayService.Initialize();
            displayService.Refresh();
            ScaledGrid.Width = RootGrid.ActualWidth;
            ScaledGrid.Height = RootGrid.ActualHeight;
            if (startupSettings.GetOptions().AutoStart.HasValue && startupSettings.GetOptions().AutoStart.Value)
            {
                ((MainViewModel)base.DataContext).SelectedArea = AppArea.TestingArea;
                ((MainViewModel)base.DataContext).TestingAreaUserControlViewModel.ComplexScheduleUserControlViewModel.StartTestCommand.Execute(true);
            }

            mainViewModel.OnContentRendered();
        }

        private void OnDialogHostLoaded(object sender, RoutedEventArgs e)
        {
            mainViewModel.OnDialogHostLoaded();
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 36:
                    OnGetMinMaxInfo(hwnd, lParam);
                    handled = false;
                    break;
            }

            return IntPtr.Zero;
        }

        private static void OnGetMinMaxInfo(nint hwnd, nint lParam)
        {
            MINMAXINFO minMaxInfo = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
            IntPtr monitor = MonitorFromWindow(hwnd, 2);
            if (monitor != IntPtr.Zero)
            {
                MONITORINFO monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitor, monitorInfo);
                RECT workArea = monitorInfo.rcWork;
                RECT monitorArea = monitorInfo.rcMonitor;
                minMaxInfo.ptMaxPosition.x = Math.Abs(workArea.left - monitorArea.left);
                minMaxInfo.ptMaxPosition.y = Math.Abs(workArea.top - monitorArea.top);
                minMaxInfo.ptMaxSize.x = Math.Abs(workArea.right - workArea.left);
                minMaxInfo.ptMaxSize.y = Math.Abs(workArea.bottom - workArea.top);
            }

            Marshal.StructureToPtr(minMaxInfo, lParam, fDeleteOld: true);
        }

        private void OnMaximizeRequested(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
        }

        private void OnScreenshotClick(object sender, RoutedEventArgs e)
        {
            using (Bitmap bitmap = ScreenCapture.CaptureApplication(Process.GetCurrentProcess().MainWindowHandle))
            {
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog
                {
                    Filter = ResourceStrings.GetString(-2145942009),
                    InitialDirectory = appSettings.GetUserSettings().SaveScreenshotPath,
                    FileName = ResourceStrings.GetString(-2145941980) + DateTime.Now.ToString(ResourceStrings.GetString(-2145941955)) + ResourceStrings.GetString(-2145941813),
                    Title = ResourceStrings.GetString(-2145941796)
                };
                if (saveFileDialog.ShowDialog() != true)
                {
                    return;
                }

                bitmap.Save(saveFileDialog.FileName, ImageFormat.Png);
                appSettings.GetUserSettings().SaveScreenshotPath = Path.GetDirectoryName(saveFileDialog.FileName);
            }
        }

        private void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ScaledGrid.Width = RootGrid.ActualWidth;
            ScaledGrid.Height = RootGrid.ActualHeight;
        }

        private void ApplySkin(ToolVendor vendor)
        {
            ResourceDictionary resourceDictionary = Resources.MergedDictionaries.FirstOrDefault((ResourceDictionary dictionary) => dictionary.Source != null && dictionary.Source.OriginalString.Contains(ResourceStrings.GetString(-2145973127)));
            if (resourceDictionary != null)
            {
                Resources.MergedDictionaries.Remove(resourceDictionary);
            }

            Resources.MergedDictionaries.Add((vendor == ToolVendor.Garlelix) ? vendorSkinDictionary : defaultSkinDictionary);
            if (vendor == ToolVendor.Garlelix)
            {
                ScaledGrid.Height = ((RootGrid.ActualHeight - 5.0 > 0.0) ? (RootGrid.ActualHeight - 5.0) : 0.0);
            }
            else
            {
                ScaledGrid.Height = ((RootGrid.ActualHeight + 5.0 > 0.0) ? (RootGrid.ActualHeight + 5.0) : 0.0);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (contentLoaded == true)
            {
                return;
            }
            contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(ResourceStrings.GetString(-2145921404), System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateEventDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((MainWindow)target).Closing += new System.ComponentModel.CancelEventHandler(this.OnWindowClosing);
                    ((MainWindow)target).ContentRendered += new System.EventHandler(this.OnWindowContentRendered);
                    ((MainWindow)target).SizeChanged += new System.Windows.SizeChangedEventHandler(this.OnWindowSizeChanged);
                    break;
                case 2:
                    ((MaterialDesignThemes.Wpf.DialogHost)target).Loaded += new System.Windows.RoutedEventHandler(this.OnDialogHostLoaded);
                    break;
                case 3:
                    ((MaterialDesignThemes.Wpf.ColorZone)target).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.OnTitleBarMouseDown);
                    ((MaterialDesignThemes.Wpf.ColorZone)target).MouseDoubleClick += (sender, e) =>
                    {
                        if (((MainViewModel)base.DataContext).IsMaximized)
                        {
                            OnRestoreClick(sender, new RoutedEventArgs());
                        }
                        else
                        {
                            OnMaximizeClick(sender, new RoutedEventArgs());
                        }
                    };
                    break;
                case 4:
                    ((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(this.OnCloseClick);
                    break;
                case 5:
                    ((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(this.OnMaximizeClick);
                    break;
                case 6:
                    ((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(this.OnRestoreClick);
                    break;
                case 7:
                    ((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(this.OnMinimizeClick);
                    break;
                case 8:
                    ((System.Windows.Controls.Button)target).Click += new System.Windows.RoutedEventHandler(this.OnScreenshotClick);
                    break;
                case 9:
                    this.RootGrid = ((System.Windows.Controls.Grid)(target));
                    break;
                case 10:
                    this.ScaledGrid = ((System.Windows.Controls.Grid)(target));
                    break;
                case 11:
                    this.SidePanel = ((ErrorView)(target));
                    break;
                case 12:
                    this.Toolbar = ((ToolbarView)(target));
                    break;
                case 13:
                    ((System.Windows.Controls.Border)target).PreviewMouseLeftButtonDown += (sender, e) =>
                    {
                        SendMessage((PresentationSource.FromVisual((System.Windows.Media.Visual)sender) as HwndSource).Handle, 274u, (IntPtr)61446, IntPtr.Zero);
                        ScaledGrid.Width = RootGrid.ActualWidth;
                        ScaledGrid.Height = RootGrid.ActualHeight;
                    };
                    break;
                case 14:
                    ((System.Windows.Controls.Border)target).PreviewMouseLeftButtonDown += (sender, e) =>
                    {
                        SendMessage((PresentationSource.FromVisual((System.Windows.Media.Visual)sender) as HwndSource).Handle, 274u, (IntPtr)61442, IntPtr.Zero);
                        ScaledGrid.Width = RootGrid.ActualWidth;
                        ScaledGrid.Height = RootGrid.ActualHeight;
                    };
                    break;
                case 15:
                    ((System.Windows.Controls.Border)target).PreviewMouseLeftButtonDown += (sender, e) =>
                    {
                        SendMessage((PresentationSource.FromVisual((System.Windows.Media.Visual)sender) as HwndSource).Handle, 274u, (IntPtr)61448, IntPtr.Zero);
                        ScaledGrid.Width = RootGrid.ActualWidth;
                        ScaledGrid.Height = RootGrid.ActualHeight;
                    };
                    break;
                default:
                    this.contentLoaded = true;
                    break;
            }
        }
    }
}
