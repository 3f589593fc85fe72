/*
 * Code-behind for the borderless main shell window, with a MainViewModel as its data context. The
 * window's maximized state and the view model's IsMaximized are kept in step both ways, through
 * StateChanged, the view model's PropertyChanged and the title bar buttons. A Win32 message hook
 * is installed once the window handle exists. It rewrites the maximize size and position to the
 * nearest monitor's work area, and the resize grips pass sizing to Windows through SendMessage.
 * WindowFrameGrid is sized again and again to match ContentGrid, and the settings document's Skin
 * picks which of two skin dictionaries sits in the window resources.
 */
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Color = System.Drawing.Color;

namespace App.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public sealed partial class MainWindow : Window
    {
        /// <summary>
        /// Flag for MonitorFromWindow: when the window lies on no monitor, the call returns the
        /// closest one rather than none.
        /// </summary>
        private const int MONITOR_DEFAULTTONEAREST = 2;

        private readonly ShellContext shellContext;
        private readonly DialogService dialogService;
        private readonly ThemeService themeService;
        private readonly AppSettings settings;
        private readonly LayoutManager layoutManager;
        private readonly MainViewModel viewModel;
        private readonly object syncRoot;
        private readonly SkinResourceDictionary skinGarleLix;
        private readonly SkinResourceDictionary skinPelravel;
        
        /// <summary>
        /// Fills the MONITORINFO passed in with the monitor's full bounds and its work area.
        /// </summary>
        [DllImport("user32")]        
        static internal extern bool GetMonitorInfo(IntPtr hMonitor, MONITORINFO lpmi);
        
        [DllImport("User32")]        
        static internal extern IntPtr MonitorFromWindow(IntPtr handle, Int32 flags);
        
        public MainWindow(MainViewModel viewModel, ShellContext shellContext, ThemeService themeService, DialogService dialogService, AppSettings settings, LayoutManager layoutManager)
        {
            this.viewModel = viewModel;
            this.shellContext = shellContext;
            this.themeService = themeService;
            this.dialogService = dialogService;
            this.settings = settings;
            this.layoutManager = layoutManager;
            this.syncRoot = new object();
            InitializeComponent();

            Uri iconUri = new Uri("pack://application:,,,/Images/logo.ico", UriKind.Absolute);
            this.Icon = BitmapFrame.Create(iconUri);
            this.DataContext = viewModel;
            this.SourceInitialized += Window1_SourceInitialized;
            // A minimized window leaves IsMaximized untouched, so a window restored from the
            // taskbar goes back to maximized or normal, whichever it was before.
            this.StateChanged += (o, e) =>
            {
                if (this.WindowState != WindowState.Minimized)
                    ((MainViewModel)this.DataContext).IsMaximized = this.WindowState == WindowState.Maximized;
            };
            this.viewModel.PropertyChanged += ViewModelPropertyChanged;
            // The starting state comes from the view model, so a window that was maximized before
            // opens maximized.
            this.WindowState = viewModel.IsMaximized ? WindowState.Maximized : WindowState.Normal;
            // Each later Skin change in the settings document swaps the skin dictionary at once.
            // Other property changes are ignored.
            this.settings.doc().PropertyChanged += (o, e) =>
            {
                if (e.PropertyName == "Skin")
                    ApplyShellSkin(this.settings.doc().Skin);
            };

            // Both skin dictionaries must exist before the ApplyShellSkin call below, which adds
            // one of them to the window resources.
            this.skinGarleLix = new SkinResourceDictionary { SourceUri = new Uri("/Skins/garlelix.xaml", UriKind.Relative) };
            this.skinPelravel = new SkinResourceDictionary { SourceUri = new Uri("/Skins/pelravel.xaml", UriKind.Relative) };
            ApplyShellSkin(this.settings.doc().Skin);
        }

        protected override AutomationPeer OnCreateAutomationPeer() => new MainWindowAutomationPeer(this);
                
        private void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any other property change is ignored.
            if (e.PropertyName == "IsMaximized")
                this.WindowState = this.viewModel.IsMaximized ? WindowState.Maximized : WindowState.Normal;           
        }

        void ButtonCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        void ButtonMinimizeClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
        
        void ButtonMaximizeClick(object sender, RoutedEventArgs e)
        {
            ((MainViewModel)this.DataContext).IsMaximized = true;
            this.WindowState = WindowState.Maximized;
        }
        
        void ButtonRestoreClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Normal;
            ((MainViewModel)this.DataContext).IsMaximized = false;
        }
        
        void TitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left button is not pressed, for example on a right click,
            // and the empty catch turns such a press into a no-op.
            try
            {
                this.DragMove();
            }
            catch
            {

            }
        }

        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((MainViewModel)this.DataContext).csu();
        }

        private void WindowContentRendered(object sender, EventArgs e)
        {
            // Runs after the first render, once ContentGrid has a measured ActualWidth and
            // ActualHeight (these are zero before layout). The layout manager's calls come first,
            // then the frame grid is sized, and last MainDialogHost is handed to the view model.
            this.layoutManager.enr();
            this.layoutManager.ens();
            this.WindowFrameGrid.Width = this.ContentGrid.ActualWidth;
            this.WindowFrameGrid.Height = this.ContentGrid.ActualHeight;
            this.viewModel.csv(this.MainDialogHost);
        }

        private void DialogLoaded(object sender, RoutedEventArgs e)
        {

        }

        private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Message 36 carries a MINMAXINFO pointer in lParam and is sent before the window is
            // maximized. Setting handled to false lets WPF go on processing the message with the
            // modified values.
            if (msg == 36)
            {
                Window1_GETMINMAXINFO(hwnd, lParam);
                handled = false;
            }
            return (IntPtr)0;
        }

        void Window1_SourceInitialized(object sender, EventArgs e)
        {
            // The native handle first exists from SourceInitialized onward, so the hook can't be
            // added in the constructor.
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            HwndSource hwndSource = HwndSource.FromHwnd(hwnd);
            hwndSource.AddHook(new HwndSourceHook(WindowProc));
        }

        static void Window1_GETMINMAXINFO(IntPtr hwnd, IntPtr lParam)
        {
            var dflt = new MINMAXINFO();
            // Reads the MINMAXINFO that Windows filled in, so that fields not changed below keep
            // their values.
            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, dflt.GetType());

            //need to get system parameter's work area
            IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);
            if (monitor != IntPtr.Zero)
            {
                MONITORINFO monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitor, monitorInfo);

                RECT monitorWorkArea = monitorInfo.rcWork;
                RECT monitorMonitorArea = monitorInfo.rcMonitor;

                //set it as values
                mmi.ptMaxPosition.x = Math.Abs(monitorWorkArea.left - monitorMonitorArea.left);
                mmi.ptMaxPosition.y = Math.Abs(monitorWorkArea.top - monitorMonitorArea.top);
                mmi.ptMaxSize.x = Math.Abs(monitorWorkArea.right - monitorWorkArea.left);
                mmi.ptMaxSize.y = Math.Abs(monitorWorkArea.bottom - monitorWorkArea.top);
            }

            // Writes the changed struct back into the buffer Windows reads once the hook returns.
            Marshal.StructureToPtr(mmi, lParam, true);
        }

        private void ButtonMenuClick(object sender, RoutedEventArgs e)
        {
            // Only WindowState changes here. The StateChanged handler then sets IsMaximized to
            // true.
            WindowState = WindowState.Maximized;
        }

        #region max size

        private void WindowResize_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click toggles the state: restore when maximized, maximize otherwise.
            if (((MainViewModel)this.DataContext).IsMaximized)
            {
                this.ButtonRestoreClick(sender, new RoutedEventArgs());
            }
            else
            {
                this.ButtonMaximizeClick(sender, new RoutedEventArgs());
            }
        }
        #endregion

        #region MouseLeftButton
        private void WindowResize_OnMouseLeftButtonDown(
            object sender, MouseButtonEventArgs e)
        {
            var source = (HwndSource)PresentationSource.FromVisual((Visual)sender);
            // Sends message 0x112 with code 61448 to this window's handle. SendMessage does not
            // return until the window has handled the message, so the frame grid is resized from
            // the new content size afterwards. The two handlers below differ only in the code they
            // send.
            var result = SendMessage(source.Handle, 0x112, (IntPtr)61448, IntPtr.Zero);
            this.WindowFrameGrid.Width = this.ContentGrid.ActualWidth;
            this.WindowFrameGrid.Height = this.ContentGrid.ActualHeight;
        }
        private void WindowResizeBottom_OnMouseLeftButtonDown(
            object sender, MouseButtonEventArgs e)
        {
            var source = (HwndSource)PresentationSource.FromVisual((Visual)sender);
            SendMessage(source.Handle, 0x112, (IntPtr)61446, IntPtr.Zero);
            this.WindowFrameGrid.Width = this.ContentGrid.ActualWidth;
            this.WindowFrameGrid.Height = this.ContentGrid.ActualHeight;
        }

        private void WindowResizeRight_OnMouseLeftButtonDown(
            object sender, MouseButtonEventArgs e)
        {
            var source = (HwndSource)PresentationSource.FromVisual((Visual)sender);
            var result = SendMessage(source.Handle, 0x112, (IntPtr)61442, IntPtr.Zero);
            this.WindowFrameGrid.Width = this.ContentGrid.ActualWidth;
            this.WindowFrameGrid.Height = this.ContentGrid.ActualHeight;
        }

        /// <summary>
        /// Keeps WindowFrameGrid the same size as ContentGrid each time the observed grid changes
        /// size.
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.WindowFrameGrid.Width = this.ContentGrid.ActualWidth;
            this.WindowFrameGrid.Height = this.ContentGrid.ActualHeight;
        }
        #endregion

        private void ApplyShellSkin(SkinKind skin)
        {
            // The match is a case-sensitive substring test on the source path, and only the first
            // match is removed.
            var oldSkinRes = Resources.MergedDictionaries.FirstOrDefault(r => r.Source != null && r.Source.OriginalString.Contains("Skin"));
            if (oldSkinRes != null)
            {
                Resources.MergedDictionaries.Remove(oldSkinRes);
            }

            // Garlelix selects its own dictionary. Any other SkinKind selects the pelravel
            // dictionary.
            Resources.MergedDictionaries.Add(skin == SkinKind.Garlelix ? skinGarleLix : skinPelravel);

            if (skin == SkinKind.Garlelix)
            {
                // The frame grid's height is the content height, 5 smaller for Garlelix and 5
                // larger for other skins, with negatives clamped to 0. Example: a content height
                // of 600 gives 595 or 605, and 3 gives 0 for Garlelix.
                WindowFrameGrid.Height = ContentGrid.ActualHeight - 5 > 0 ? ContentGrid.ActualHeight - 5 : 0;
            }
            else
            {
                WindowFrameGrid.Height = ContentGrid.ActualHeight + 5 > 0 ? ContentGrid.ActualHeight + 5 : 0;
            }
        }

        /// <summary>
        /// Reads the current MaterialDesign theme, applies the given changes, then writes it back.
        /// A null action writes the theme back unchanged.
        /// </summary>
        private static void ModifyTheme(Action<ITheme> modificationAction)
        {
            PaletteHelper paletteHelper = new PaletteHelper();
            ITheme theme = paletteHelper.GetTheme();

            modificationAction?.Invoke(theme);

            paletteHelper.SetTheme(theme);
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Being a class, it is marshaled as a pointer, which lets GetMonitorInfo fill in rcMonitor
        /// and rcWork. cbSize must hold the struct's marshaled size for that call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFO
        {
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
        }

        /// <summary> Win32 </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            /// <summary>
            /// The default all-zero value. ToString prints a RECT equal to it as empty.
            /// </summary>
            public static readonly RECT Empty;

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public RECT(RECT rcSrc)
            {
                this.left = rcSrc.left;
                this.top = rcSrc.top;
                this.right = rcSrc.right;
                this.bottom = rcSrc.bottom;
            }

            /// <summary>
            /// Width is always non-negative, while Height is bottom minus top and goes negative if
            /// bottom lies above top.
            /// </summary>
            public int Width => Math.Abs(this.right - this.left);
            public int Height => this.bottom - this.top;
            /// <summary>
            /// True for zero or negative extent on either axis, e.g. left 10 and right 10.
            /// </summary>
            public bool IsEmpty => this.left >= this.right || this.top >= this.bottom;

            public override string ToString()
            {
                if (this == Empty)
                    return "RECT {Empty}";

                return "RECT { left : " + this.left + " / top : " + this.top + " / right : " + this.right + " / bottom : " + this.bottom + " }";
            }

            public override bool Equals(object obj)
            {
                if (!(obj is RECT))
                    return false;

                return this == (RECT)obj;
            }

            public override int GetHashCode()
            {
                // Sums the four fields, so equal rectangles always get equal hashes, though
                // different ones can collide.
                return this.left.GetHashCode() + this.top.GetHashCode() + this.right.GetHashCode() + this.bottom.GetHashCode();
            }

            public static bool operator ==(RECT rect1, RECT rect2)
            {
                return (rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right && rect1.bottom == rect2.bottom);
            }

            public static bool operator !=(RECT rect1, RECT rect2)
            {
                return !(rect1 == rect2);
            }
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

        /// <summary>
        /// Field order matches the Win32 MINMAXINFO layout, which matters because Marshal reads and
        /// writes this struct in place.
        /// </summary>
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        };
        private void HanderScreenshotMenu(object sender, RoutedEventArgs e)
        {
            ((ToolTip)((FrameworkElement)sender).ToolTip).IsOpen = false;

            // Captures the process's main window handle, not necessarily this window's. The using
            // block disposes the bitmap on every path, cancel included.
            using (var bitmap = ScreenCapture.fbt(Process.GetCurrentProcess().MainWindowHandle))
            {
                SaveFileDialog fileDialog = new SaveFileDialog
                {
                    Filter = "PNG(*.png)|*.png",
                    InitialDirectory = this.settings.doc().SaveScreenshotPath,
                    FileName = $"LANDARA - {DateTime.Now.ToString("yyyy-MM-dd HHmmss")}",                    
                    Title = "Save As Image"
                };

                if (fileDialog.ShowDialog() != true)
                {
                    return;
                }

                bitmap.Save(fileDialog.FileName, ImageFormat.Png);
                // The chosen folder is saved to settings and opens as the starting folder next
                // time.
                this.settings.doc().SaveScreenshotPath = Path.GetDirectoryName(fileDialog.FileName);
            }

        }

    }
}
