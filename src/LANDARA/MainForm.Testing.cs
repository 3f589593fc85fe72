/*
 * Main window of the test tool: lets the user pick a CPU, LINPACK, GPU or power-supply test,
 * starts and stops it, and reflects the scheduler's progress in the UI. The constructor builds the
 * monitoring and option forms, restores saved settings and subscribes to TestScheduler status
 * changes; the Load handler then fills the test tabs and disables options the hardware cannot use.
 * A start click turns the selected panel's controls into a test config and a schedule on the
 * shared TestScheduler singleton, raises priorities, starts sensor recording and launches the
 * test. The status handler undoes all of that when the test leaves an active state, and
 * SaveSettings writes the UI back to Properties.Settings.Default on close.
 */
using System;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using LANDARA.CPUZ;
using LANDARA.Graph;
using LANDARA.Monito;
using LANDARA.DesignControls;
using LANDARA.Translation;
using LANDARA.Test;

namespace LANDARA
{
    public partial class MainForm : Form
    {
        private LANDARABigGraph _bigGraph = new LANDARABigGraph();
        /// <summary>
        /// Order matters here: the monitoring form and the connector are created before
        /// LoadSettings, because LoadSettings assigns MonitoringLocation, whose setter moves
        /// _monitoringForm and sets _connector.LinkForms.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            _monitoringForm = new MonitoringForm();
            // Image the monitoring button shows while the monitoring form is hidden; the image for
            // the visible case depends on the location and is chosen in the MonitoringLocation
            // setter.
            _monitoringBtnHidden = InfoGroupResource.GraphGroupBtn_bottom;
            _connector = new FormConnector(this);
            _connector.ConnectForm(_monitoringForm);

            LoadSettings();

            VersionLbl.Text = Global.Version;

            // The filter is registered application-wide, so it sees messages for every form of the
            // process before they are dispatched.
            Application.AddMessageFilter(new GlobalMouseFilter());
            // Every scheduler status change goes through TestScheduler_OnStatusChanged, which
            // restores buttons, stops recording and updates the status text.
            TestScheduler.Instance.StatusChanged += new StatusChangedEventHandler(TestScheduler_OnStatusChanged);
            
            DoubleBuffered = true;
            // These styles make the form paint itself in WM_PAINT into an off-screen buffer, which
            // together with the composited style below reduces flicker.
            SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer,
                          true);

            _optionForm = new OptionForm();
            // While the option form is open, monitoring updates pause; when it closes, the handler
            // reapplies style and location from the settings.
            _optionForm.VisibleChanged += new EventHandler(_optionForm_VisibleChanged);

            // Raises the tab-changed handler once by hand for the panel already selected, so its
            // setup runs at startup just as if the user had picked it.
            TabChangedEventArgs e = new TabChangedEventArgs();
            e.Panel = TestPanelManager.SelectedPanel;
            TestTabs_OnTabChanged(this, e);
            Global.HelpGroup = HelpGroupMain;
        }

        /// <summary>
        /// Reading returns the monitoring form's own location; setting it also lays out both forms.
        /// Left places the monitoring form against the main form's left edge and shifts MainPanel
        /// right of the button; Right and Float place it against the right edge with the button at
        /// the right. Left and Right keep the connector linking the forms; Float turns linking off.
        /// </summary>
        public MonitoringFormLocation MonitoringLocation
        {
            get
            {
                return _monitoringForm.MonitoringLocation;
            }
            set
            {
                _monitoringForm.MonitoringLocation = value;
        
                // A value outside the three cases stores the location on the form but changes no
                // layout, link or image.
                switch (value)
                {
                    case MonitoringFormLocation.Left:
                        // Example: main form Left = 500 and monitoring width 300 gives X = 200, so
                        // the monitoring form's right edge meets the main form's left edge.
                        _monitoringForm.Location = new Point(Left - _monitoringForm.Width, Top);
                        MonitoringBtn.Left = 2;
                        MainPanel.Left = MonitoringBtn.Width + 2;
                        _connector.LinkForms = true;
                        _monitoringBtnVisible =  InfoGroupResource.GraphGroupBtn_left;
                        break;
                    case MonitoringFormLocation.Right:
                        // Example: main form Left = 500 and Width = 600 gives X = 1100, just past
                        // the main form's right edge.
                        _monitoringForm.Location = new Point(Left + Width, Top);
                        MonitoringBtn.Left = Width - MonitoringBtn.Width - 2;
                        MainPanel.Left = 2;
                        _connector.LinkForms = true;
                        _monitoringBtnVisible =  InfoGroupResource.GraphGroupBtn_right;
                        break;
                    case MonitoringFormLocation.Float:
                        _monitoringForm.Location = new Point(Left + Width, Top);
                        MonitoringBtn.Left = Width - MonitoringBtn.Width - 2;
                        MainPanel.Left = 2;
                        _connector.LinkForms = false;
                        _monitoringBtnVisible =  InfoGroupResource.GraphGroupBtn_right;
                        break;
                }

                // The button image changes at once only when the form is shown; otherwise the new
                // image is only stored, and _monitoringForm_VisibleChanged applies it later.
                if (_monitoringForm.Visible)
                {
                    MonitoringBtn.Image = _monitoringBtnVisible;
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters so the styles Form already sets are kept, and
                // only adds one extended style bit.
                CreateParams ret = base.CreateParams;
                ret.ExStyle |= 0x02000000;	// Turn on WS_EX_COMPOSITED
                return ret;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Mono raises Load again when the window handle is recreated (ShowInTaskbar changes in
            // TrayBtn_Click); the setup below runs once.
            if (TestTabs.Count > 0)
                return;
            // The wrapper gets the group it fills before Init runs.
            SysInfoWrapper.Instance.SysInfoGroup = SysInfoGroup;
            SysInfoWrapper.Instance.Init();

            TestTabs.PanelMgr = TestPanelManager;
            // Tabs are added in this fixed order, so index 0 to 3 maps to these panels; the
            // ActiveTabIndex written by SaveSettings refers to this order.
            TestTabs.AddBtn("CPU : LANDARA", CPUOCCTPanel);
            TestTabs.AddBtn("CPU : LINPACK", CPULinpackPanel);
            TestTabs.AddBtn("GPU : 3D", GPU3DPanel);
            TestTabs.AddBtn("POWER SUPPLY", PowerSupplyPanel);
            // Without DirectX 9 support both GPU 3D and power supply tabs are disabled, since the
            // power supply test also builds a GPU3D config.
            if (!SysInfoWrapper.Instance.DX9Support)
            {
                TestTabs.DisableBtn("GPU : 3D");
                TestTabs.DisableBtn("POWER SUPPLY");
            }
            // The saved index is used only when it lies from 1 to Count - 1; zero, a negative
            // index or one past the last tab falls back to tab 0. Example: a saved 5 with four
            // tabs opens tab 0.
            if (Properties.Settings.Default.ActiveTabIndex > 0 && Properties.Settings.Default.ActiveTabIndex < TestTabs.Count)
                TestTabs.ActivateBtn(Properties.Settings.Default.ActiveTabIndex);
            else
                TestTabs.ActivateBtn(0);

            // On a system that is not 64-bit, both 64-bit options are unchecked and disabled, and
            // the settings are cleared too, so SaveSettings and the next start do not bring them
            // back.
            if (!SysInfoWrapper.Instance.Is64Bits)
            {
                CPULINPACK64BitCheckBox.Enabled = false;
                CPULINPACK64BitCheckBox.Checked = false;
                CPULINPACK64BitLbl.Enabled = false;
                Properties.Settings.Default.CPULINPACK64Bits = false;
                PowerSupply64BitCheckBox.Enabled = false;
                PowerSupply64BitCheckBox.Checked = false;
                PowerSupply64BitsLbl.Enabled = false;
                Properties.Settings.Default.PowerSupply64Bits = false;  
            }

            // Without hyper-threading, the virtual-as-physical option is forced off for all three
            // tests that have one, in the controls and in the settings.
            if (!SysInfoWrapper.Instance.IsHT)
            {
                CPUOCCTVirtualAsPhysicalCheckBox.Enabled = false;
                CPUOCCTVirtualAsPhysicalLbl.Enabled = false;
                CPUOCCTVirtualAsPhysicalCheckBox.Checked = false;
                Properties.Settings.Default.CPUOCCTVirtualAsPhysical = false;

                CPULINPACKVirtualAsPhysicalCheckBox.Enabled = false;
                CPULINPACKVirtualAsPhysicalLbl.Enabled = false;
                CPULINPACKVirtualAsPhysicalCheckBox.Checked = false;
                Properties.Settings.Default.CPULINPACKVirtualAsPhysical = false;

                PowerSupplyVirtualAsPhysicalCheckBox.Enabled = false;
                PowerSupplyVirtualAsPhysicalLbl.Enabled = false;
                PowerSupplyVirtualAsPhysicalCheckBox.Checked = false;
                Properties.Settings.Default.PowerSupplyVirtualAsPhysical = false;  
            }

            // Subscribed only here; MainForm_Shown calls the handler directly as well, so the
            // button matches even when visibility does not change.
            _monitoringForm.VisibleChanged += new EventHandler(_monitoringForm_VisibleChanged);

            _monitoringForm.DoUpdate = true;
            // Updates are switched on before Reconfigure, so the reconfigured monitoring form can
            // refresh right away.
            _monitoringForm.Reconfigure();

            Updater.Instance.MainformInstance = this;
    
            // Sizes the form's height to the help group now that the tabs and info group are
            // filled.
            _ResizeBottom();

            // The splash screen stays up until all of the setup above has run.
            Splash.Stop();

            MessageBox.Show("Unlike other betas,this one is still going under heavy development. The bugs are numerous and all features aren't implemented yet.");
        }

        /// <summary>
        /// Visibility is restored only once the main window is on screen. The handler is called by
        /// hand because setting Visible to the value it already has raises no VisibleChanged, and
        /// the button image must still be set.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            _monitoringForm.Visible = Properties.Settings.Default.MonitoringVisible;
            _monitoringForm_VisibleChanged(this, new EventArgs());
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved first, while the monitoring form and updater still hold their
            // current state; the updater is stopped afterward.
            SaveSettings();
            Updater.Instance.Stop();  
        }

        /// <summary>
        /// Settings are stored as ints, so both switches map any unknown stored value to the
        /// default case: Both for style and Left for location.
        /// </summary>
        private void _optionForm_VisibleChanged(object sender, EventArgs e)
        {
            if (_optionForm.Visible)
            {
                _monitoringForm.DoUpdate = false;
            }
            else
            {
                switch (Properties.Settings.Default.MonitoringDisplayStyle)
                {
                    case (int)MonitoringFormDisplayStyle.Graph:
                        _monitoringForm.Style = MonitoringFormDisplayStyle.Graph;
                        break;
                    case (int)MonitoringFormDisplayStyle.Table:
                        _monitoringForm.Style = MonitoringFormDisplayStyle.Table;
                        break;
                    default:
                        _monitoringForm.Style = MonitoringFormDisplayStyle.Both;
                        break;
                }

                // Assigning the property, not just the field, runs the layout logic in the
                // MonitoringLocation setter.
                switch (Properties.Settings.Default.MonitoringLocation)
                {
                    case (int)MonitoringFormLocation.Right:
                        MonitoringLocation = MonitoringFormLocation.Right;
                        break;
                    case (int)MonitoringFormLocation.Float:
                        MonitoringLocation = MonitoringFormLocation.Float;
                        break;
                    default:
                        MonitoringLocation = MonitoringFormLocation.Left;
                        break;
                }

                // Reconfigure runs while updates are still off, so no update sees a half-applied
                // configuration; then updates resume and both are refreshed.
                _monitoringForm.Reconfigure();
                _monitoringForm.DoUpdate = true;
                Monitoring.Instance.Refresh();
                _monitoringForm.Refresh();
            }
        }
    
        private void _monitoringForm_VisibleChanged(object sender, EventArgs e)
        {
            if  (_monitoringForm.Visible)
            {
                // In Float mode the button is hidden while the monitoring form is shown, since the
                // form is not docked beside the window; when the form is hidden the button always
                // returns, with the hidden-state image.
                MonitoringBtn.Visible = _monitoringForm.MonitoringLocation == MonitoringFormLocation.Float ? false : true;
                MonitoringBtn.Image = _monitoringBtnVisible;
            }
            else
            {
                MonitoringBtn.Visible = true;
                MonitoringBtn.Image = _monitoringBtnHidden;
            }
        }    

        /// <summary>
        /// Keeps the help group just below the info group when the latter changes height, then
        /// refits the form. Example: the info group grows by 40, so the help group moves down 40
        /// and the form's height grows by 40.
        /// </summary>
        private void SysInfoGroupResize(object source, InfoGroupResizeEventArgs e)
        {
            HelpGroupMain.Top += e.Diff;

            _ResizeForm();
        }
    
        /// <summary>
        /// Each pair of radio buttons is set from the settings and then its CheckedChanged handler
        /// is called directly, because assigning Checked with the value it already has raises no
        /// event and the dependent controls would keep their designer state.
        /// </summary>
        public void LoadSettings()
        {
            Monitoring.Instance.Refresh();
            CPUOCCTInfiniteRadioBtn.Checked = Properties.Settings.Default.CPUOCCTInfiniteTest;
            CPUOCCTCustomRadioBtn.Checked = Properties.Settings.Default.CPUOCCTCustomTest;
            CPUOCCTInfiniteRadioBtn_CheckedChanged(this, new EventArgs());
            CPULINPACKInfiniteRadioBtn.Checked = Properties.Settings.Default.CPULINPACKInfiniteTest;
            CPULINPACKCustomRadioBtn.Checked = Properties.Settings.Default.CPULINPACKCustomTest;
            CPULINPACKInfiniteRadioBtn_CheckedChanged(this, new EventArgs());
            GPU3DInfiniteRadioBtn.Checked = Properties.Settings.Default.GPU3DInfiniteTest;
            GPU3DCustomRadioBtn.Checked = Properties.Settings.Default.GPU3DCustomTest;
            GPU3DInfiniteRadioBtn_CheckedChanged(this, new EventArgs());

            PowerSupplyInfiniteRadioBtn.Checked = Properties.Settings.Default.PowerSupplyInfiniteTest;
            PowerSupplyCustomRadioBtn.Checked = Properties.Settings.Default.PowerSupplyCustomTest;
            PowerSupplyInfiniteRadioBtn_CheckedChanged(this, new EventArgs());

            // The language is loaded before the monitoring form is set up.
            Translator.Instance.LoadLanguage(Properties.Settings.Default.OptionLanguage);

            // Size is set before the location because the Left layout uses _monitoringForm.Width
            // to place the form.
            _monitoringForm.Size = Properties.Settings.Default.MonitoringSize;
            switch (Properties.Settings.Default.MonitoringDisplayStyle)
            {
                case (int)MonitoringFormDisplayStyle.Graph:
                    _monitoringForm.Style = MonitoringFormDisplayStyle.Graph;
                    break;
                case (int)MonitoringFormDisplayStyle.Table:
                    _monitoringForm.Style = MonitoringFormDisplayStyle.Table;
                    break;
                default:
                    _monitoringForm.Style = MonitoringFormDisplayStyle.Both;
                    break;
            }

            switch (Properties.Settings.Default.MonitoringLocation)
            {
                case (int)MonitoringFormLocation.Right:
                    MonitoringLocation = MonitoringFormLocation.Right;
                    break;
                case (int)MonitoringFormLocation.Float:
                    // The setter has already placed the form beside the main window; for Float the
                    // saved position replaces that, but only if PointIsOnScreen accepts it with a
                    // margin of 10; otherwise the form goes to (Width, 0).
                    MonitoringLocation = MonitoringFormLocation.Float;
                    if (Global.PointIsOnScreen(Properties.Settings.Default.MonitoringPosition, 10))
                        _monitoringForm.Location = Properties.Settings.Default.MonitoringPosition;
                    else
                        _monitoringForm.Location = new Point(Width, 0);
                    break;
                default:
                    MonitoringLocation = MonitoringFormLocation.Left;
                    break;
            }
            // Window state is applied last, after size and location are in place.
            if (Properties.Settings.Default.MonitoringMaximized)
                _monitoringForm.WindowState = FormWindowState.Maximized;
            else
                _monitoringForm.WindowState = FormWindowState.Normal;
        }
    
        /// <summary>
        /// Mirror of LoadSettings: the monitoring configuration is stored as XML, enums are stored
        /// as ints, and Save writes all values in one step at the end.
        /// </summary>
        public void SaveSettings()
        {
            Properties.Settings.Default.Monitoring = Monitoring.XMLSerialize();
            Properties.Settings.Default.ActiveTabIndex = TestTabs.ActiveBtnIndex;
            Properties.Settings.Default.CPUOCCTInfiniteTest = CPUOCCTInfiniteRadioBtn.Checked;
            Properties.Settings.Default.CPUOCCTCustomTest = CPUOCCTCustomRadioBtn.Checked;
            Properties.Settings.Default.CPULINPACKInfiniteTest = CPULINPACKInfiniteRadioBtn.Checked;
            Properties.Settings.Default.CPULINPACKCustomTest = CPULINPACKCustomRadioBtn.Checked;
            Properties.Settings.Default.GPU3DInfiniteTest = GPU3DInfiniteRadioBtn.Checked;
            Properties.Settings.Default.GPU3DCustomTest = GPU3DCustomRadioBtn.Checked;
            Properties.Settings.Default.PowerSupplyInfiniteTest = PowerSupplyInfiniteRadioBtn.Checked;
            Properties.Settings.Default.PowerSupplyCustomTest = PowerSupplyCustomRadioBtn.Checked;
            Properties.Settings.Default.OptionLanguage = Translator.Instance.ActiveLanguage.Name;
            // LoadSettings and the option form handler cast these ints back through their
            // switches.
            Properties.Settings.Default.MonitoringDisplayStyle = (int)_monitoringForm.Style;
            Properties.Settings.Default.MonitoringLocation = (int)_monitoringForm.MonitoringLocation;
            // Position is saved in every mode, but LoadSettings only uses it for Float.
            Properties.Settings.Default.MonitoringPosition = _monitoringForm.Location;
            Properties.Settings.Default.MonitoringSize = _monitoringForm.Size;
            Properties.Settings.Default.MonitoringMaximized = _monitoringForm.WindowState == FormWindowState.Maximized;
            Properties.Settings.Default.MonitoringVisible = _monitoringForm.Visible;
            

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Cancels any change to a setting named "Location" whose new point lies outside the
        /// primary screen's bounds; other screens are not checked. Example: with the primary screen
        /// at the origin, the point (-100, 50) is rejected and the old value stays.
        /// </summary>
        private void _settings_SettingChanging(object sender, SettingChangingEventArgs e)
        {
            if (e.SettingName.Equals("Location"))
            {
                Point p = (Point)e.NewValue;
                if (!Screen.PrimaryScreen.Bounds.Contains(p))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Any status above Starting counts as an active test, so this relies on the order of the
        /// TestStatus values. While active, each call updates the timer and blinks the panel;
        /// _wasBlinking makes the stop call UnBlink once after the test ends instead of on every
        /// call.
        /// </summary>
        public void UpdateGui(bool updateSysInfo)
        {
            if (TestScheduler.Instance.Status > TestStatus.Starting)
            {
                _LabelSetText(TimerLbl, TestScheduler.Instance.ElapsedTimeStr);
                _wasBlinking = true;
                Blink(true);
            }
            else if (_wasBlinking)
            {
                Blink(false);
                _wasBlinking = false;
            }

            if (updateSysInfo)
                SysInfoWrapper.Instance.Refresh();

            if (Updater.Instance.UpdateMonitoring)
                _monitoringForm.UpdateDisplay();
        }

        /// <summary>
        /// Example: MainPanel.Top = 10, HelpGroupMain.Top = 300 and HelpGroupMain.Height = 80 give
        /// a height of 10 + 300 + 80 + 15 = 405.
        /// </summary>
        public void _ResizeBottom()
        {
            Height = MainPanel.Top + HelpGroupMain.Top + HelpGroupMain.Height + 15;
        }

        public void _ResizeForm()
        {
            // Only refits the height; SysInfoGroupResize calls it after moving the help group.
            _ResizeBottom();
        }

        /// <summary>
        /// Acts on whichever panel is selected when called, so blinking follows a tab change.
        /// </summary>
        public void Blink(bool blink)
        {
            if (blink)
                TestPanelManager.SelectedPanel.Blink();
            else
                TestPanelManager.SelectedPanel.UnBlink();
        }

        /// <summary>
        /// Copies the schedule back into the panel that started the test, after Tidy has changed
        /// it. It uses the Hours and Minutes components of the test time and the Minutes component
        /// of each idle period; a source matching none of the four panels changes nothing.
        /// </summary>
        private void _SyncWithSchedule(object source)
        {
            if (source == CPUOCCTPanel)
            {
                CPUOCCTHourIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.TestTime.Hours;
                CPUOCCTMinIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.TestTime.Minutes;
                CPUOCCTStartIdlePeriodIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.FirstIdlePeriod.Minutes;
                CPUOCCTEndIdlePeriodIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.SecondIdlePeriod.Minutes;
            }
            else if (source == CPULinpackPanel)
            {
                CPULINPACKHourIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.TestTime.Hours;
                CPULINPACKMinIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.TestTime.Minutes;
                CPULINPACKStartIdlePeriodIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.FirstIdlePeriod.Minutes;
                CPULINPACKEndIdlePeriodIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.SecondIdlePeriod.Minutes;
            }
            else if (source == GPU3DPanel)
            {
                GPU3DHourIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.TestTime.Hours;
                GPU3DMinIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.TestTime.Minutes;
                GPU3DStartIdlePeriodIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.FirstIdlePeriod.Minutes;
                GPU3DEndIdlePeriodIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.SecondIdlePeriod.Minutes;
            }
            else if (source == PowerSupplyPanel)
            {
                PowerSupplyHourIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.TestTime.Hours;
                PowerSupplyMinIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.TestTime.Minutes;
                PowerSupplyStartIdlePeriodIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.FirstIdlePeriod.Minutes;
                PowerSupplyEndIdlePeriodIntTextBox.ParsedValue = TestScheduler.Instance.Schedule.SecondIdlePeriod.Minutes;
            }
        }

        /// <summary>
        /// Runs only while the scheduler is below Starting, so a second click during a test does
        /// nothing. It locks the other tabs, clears the scheduler and builds the config and
        /// schedule from the clicked panel's controls. Only one of the four branches can match, and
        /// test stays null if none does.
        /// </summary>
        private void TestPanel_OnBtnClick(object source, EventArgs e)
        {
            if (TestScheduler.Instance.Status < TestStatus.Starting)
            {
                (source as ManagedPanel).EnableBtn(false, true, false);
                TestTabs.DisableAllBtnsButOne(source as ManagedPanel);

                TestInterface test = null;

                TestScheduler.Instance.Clear();

                if (source == CPUOCCTPanel)
                {
                    CPUOCCTConfig config = new CPUOCCTConfig();
                    config.TestMode = (CPUOCCTTestMode)CPUOCCTTestModeComboBox.SelectedIndex;
                    // Example: 4 cores give 4 threads, or 8 when virtual-as-physical is checked.
                    config.NumTh = (ushort)(SysInfoWrapper.Instance.TotalCoreCount);
                    if (CPUOCCTVirtualAsPhysicalCheckBox.Checked)
                        config.NumTh *= 2;
                    // The CPU test always gets the fixed priority value 3; no control sets it.
                    config.Prio = 3;
                    if (CPUOCCTInfiniteRadioBtn.Checked)
                    {
                        // In infinite mode the idle periods and test time are left as Clear set
                        // them.
                        TestScheduler.Instance.Schedule.IsInfinite = true;
                    }
                    else
                    {
                        TestScheduler.Instance.Schedule.IsInfinite = false;
                        // An idle value of zero or less stores TimeSpan.MinValue as the first idle
                        // period rather than a zero span.
                        if (CPUOCCTStartIdlePeriodIntTextBox.ParsedValue > 0)
                            TestScheduler.Instance.Schedule.FirstIdlePeriod = new TimeSpan(0, CPUOCCTStartIdlePeriodIntTextBox.ParsedValue, 0);
                        else
                            TestScheduler.Instance.Schedule.FirstIdlePeriod = TimeSpan.MinValue;
                        if (CPUOCCTEndIdlePeriodIntTextBox.ParsedValue > 0)
                            TestScheduler.Instance.Schedule.SecondIdlePeriod = new TimeSpan(0, CPUOCCTEndIdlePeriodIntTextBox.ParsedValue, 0);
                        // Example: 2 hours and 30 minutes give a test time of 2:30:00.
                        TestScheduler.Instance.Schedule.TestTime = new TimeSpan(CPUOCCTHourIntTextBox.ParsedValue, CPUOCCTMinIntTextBox.ParsedValue, 0);
                    }
                    test = new CPUOCCT(config);
                }

                if (source == CPULinpackPanel)
                {
                    CPULinPackConfig config = new CPULinPackConfig();
                    config.use64Bits = CPULINPACK64BitCheckBox.Checked;
                    config.useTwoProcess = CPULINPACKVirtualAsPhysicalCheckBox.Checked;
                    config.Memory = CPULINPACKMemIntTextBox.ParsedValue;
                    if (CPULINPACKInfiniteRadioBtn.Checked)
                    {
                        TestScheduler.Instance.Schedule.IsInfinite = true;
                    }
                    else
                    {
                        TestScheduler.Instance.Schedule.IsInfinite = false;
                        if (CPULINPACKStartIdlePeriodIntTextBox.ParsedValue > 0)
                            TestScheduler.Instance.Schedule.FirstIdlePeriod = new TimeSpan(0, CPULINPACKStartIdlePeriodIntTextBox.ParsedValue, 0);
                        else
                            TestScheduler.Instance.Schedule.FirstIdlePeriod = TimeSpan.MinValue;
                        if (CPULINPACKEndIdlePeriodIntTextBox.ParsedValue > 0)
                            TestScheduler.Instance.Schedule.SecondIdlePeriod = new TimeSpan(0, CPULINPACKEndIdlePeriodIntTextBox.ParsedValue, 0);
                        TestScheduler.Instance.Schedule.TestTime = new TimeSpan(CPULINPACKHourIntTextBox.ParsedValue, CPULINPACKMinIntTextBox.ParsedValue, 0);
                    }
                    test = new CPULinPack(config);
                }

                if (source == GPU3DPanel)
                {
                    GPU3DConfig config = new GPU3DConfig();
                    config.ResX = (ushort)GPU3DResXIntTextBox.ParsedValue;
                    config.ResY = (ushort)GPU3DResYIntTextBox.ParsedValue;
                    config.Refresh = (ushort)GPU3DRefreshRateIntTextBox.ParsedValue;
                    config.FullScreen = (ushort)(GPU3DFullScreenCheckBox.Checked ? 1 : 0);
                    config.ErrorCheck = (ushort)(GPU3DErrorCheckCheckBox.Checked ? 1 : 0);
                    // The shader complexity is the selected item's text parsed as a ushort, so the
                    // items must be numeric strings; with no selection the index is -1 and the
                    // lookup throws.
                    config.ShComp = ushort.Parse((string)GPU3DShaderComplexityComboBox.Items[GPU3DShaderComplexityComboBox.SelectedIndex]);
                    if (GPU3DInfiniteRadioBtn.Checked)
                    {
                        TestScheduler.Instance.Schedule.IsInfinite = true;
                    }
                    else
                    {
                        TestScheduler.Instance.Schedule.IsInfinite = false;
                        if (GPU3DStartIdlePeriodIntTextBox.ParsedValue > 0)
                            TestScheduler.Instance.Schedule.FirstIdlePeriod = new TimeSpan(0, GPU3DStartIdlePeriodIntTextBox.ParsedValue, 0);
                        else
                            TestScheduler.Instance.Schedule.FirstIdlePeriod = TimeSpan.MinValue;
                        if (GPU3DEndIdlePeriodIntTextBox.ParsedValue > 0)
                            TestScheduler.Instance.Schedule.SecondIdlePeriod = new TimeSpan(0, GPU3DEndIdlePeriodIntTextBox.ParsedValue, 0);
                        TestScheduler.Instance.Schedule.TestTime = new TimeSpan(GPU3DHourIntTextBox.ParsedValue, GPU3DMinIntTextBox.ParsedValue, 0);
                    }

                    test = new GPU3D(config);
                }

                if (source == PowerSupplyPanel)
                {
                    PowerSupplyConfig config = new PowerSupplyConfig();
                    config.GPU3DConfig.ResX = (ushort)PowerSupplyResXIntTextBox.ParsedValue;
                    config.GPU3DConfig.ResY = (ushort)PowerSupplyResYIntTextBox.ParsedValue;
                    config.GPU3DConfig.Refresh = (ushort)PowerSupplyRefreshRateIntTextBox.ParsedValue;
                    config.GPU3DConfig.FullScreen = (ushort)(GPU3DFullScreenCheckBox.Checked ? 1 : 0);
                    // The power supply test fixes the GPU part to no error checking and shader
                    // complexity 1, whatever the GPU 3D tab shows.
                    config.GPU3DConfig.ErrorCheck = 0;
                    config.GPU3DConfig.ShComp = 1;
                    config.CPULinPackConfig.use64Bits = PowerSupply64BitCheckBox.Checked;
                    config.CPULinPackConfig.useTwoProcess = PowerSupplyVirtualAsPhysicalCheckBox.Checked;
                    // LINPACK memory is 90 percent of available memory, rounded down, in the unit
                    // MemAvailable reports. Example: 4000 gives 3600.
                    config.CPULinPackConfig.Memory = (int)Math.Floor(SysInfoWrapper.Instance.MemAvailable * 0.9);

                    if (PowerSupplyInfiniteRadioBtn.Checked)
                    {
                        TestScheduler.Instance.Schedule.IsInfinite = true;
                    }
                    else
                    {
                        TestScheduler.Instance.Schedule.IsInfinite = false;
                        if (PowerSupplyStartIdlePeriodIntTextBox.ParsedValue > 0)
                            TestScheduler.Instance.Schedule.FirstIdlePeriod = new TimeSpan(0, PowerSupplyStartIdlePeriodIntTextBox.ParsedValue, 0);
                        else
                            TestScheduler.Instance.Schedule.FirstIdlePeriod = TimeSpan.MinValue;
                        if (PowerSupplyEndIdlePeriodIntTextBox.ParsedValue > 0)
                            TestScheduler.Instance.Schedule.SecondIdlePeriod = new TimeSpan(0, PowerSupplyEndIdlePeriodIntTextBox.ParsedValue, 0);
                        TestScheduler.Instance.Schedule.TestTime = new TimeSpan(PowerSupplyHourIntTextBox.ParsedValue, PowerSupplyMinIntTextBox.ParsedValue, 0);
                    }
                    test = new PowerSupply(config);
                }

                // Tidy returns true when it adjusted the schedule; only then are the text boxes
                // rewritten to show the values actually used.
                if (TestScheduler.Instance.Schedule.Tidy())
                    _SyncWithSchedule(source);

                if (test != null)
                {
                    // Process and updater thread priorities are raised for the test's duration;
                    // TestScheduler_OnStatusChanged sets both back to Normal when the test leaves
                    // an active state.
                    Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.AboveNormal;
                    Updater.Instance.SetPriority(ThreadPriority.AboveNormal);
                    // Recording starts before the test, so the samples cover the test from its
                    // first status.
                    Monitoring.Instance.AllSensors.StartRecording();
                    TestScheduler.Instance.Start(test);
                }
                else
                {
                    (source as ManagedPanel).EnableBtn(true, false, true);
                    TestTabs.DisableAllBtnsButOne(source as ManagedPanel);
                    TestTabs.DisableAllBtnsButOne(source as ManagedPanel);
                }
            }
        }

        private void TestPanel_OffBtnClick(object source, EventArgs e)
        {
            // Cancel comes first; the scheduler's own status change then also restores the buttons
            // if the test was active.
            TestScheduler.Instance.Cancel();
            (source as ManagedPanel).EnableBtn(true, false, true);
            TestTabs.EnableAllBtns();
        }

        /// <summary>
        /// Leaving an active state (above Starting) for an idle one (below Starting) restores
        /// buttons and tabs, stops recording, resets priorities and builds graphs. A finished test
        /// is graphed over its full scheduled time; any other end is graphed up to the time the
        /// status changed. Going from idle to active only switches the panel to its running
        /// buttons; moves to or from Starting itself match neither branch.
        /// </summary>
        private void TestScheduler_OnStatusChanged(object source, StatusChangedEventArgs e)
        {
            if (e.NewStatus < TestStatus.Starting && e.OldStatus > TestStatus.Starting)
            {
                TestPanelManager.SelectedPanel.EnableBtn(true, false, true);
                TestTabs.EnableAllBtns();
                Monitoring.Instance.AllSensors.StopRecording();
                Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
                Updater.Instance.SetPriority(ThreadPriority.Normal);

                if (e.NewStatus == TestStatus.Finished)
                    _GenerateGraphs(TestScheduler.Instance.Schedule.TestTime);
                else
                    _GenerateGraphs(e.TimeOccured);
            }
            else if (e.NewStatus > TestStatus.Starting && e.OldStatus < TestStatus.Starting)
            {
                TestPanelManager.SelectedPanel.EnableBtn(false, true, false);
            }

            if ((e.NewStatus == TestStatus.ErrorDetected) ||
                (e.NewStatus == TestStatus.Finished))
            {
                // An error or a finished test both trigger the fast blink, so the end of a test is
                // visible from outside the window.
                Updater.Instance.FastBlink();
            }

            if (e.NewStatus == TestStatus.ErrorDetected)
            {
                // The sound file path is relative, so it resolves against the process's current
                // working directory; Play loads and plays it without blocking the UI thread.
                SoundPlayer player = new SoundPlayer();
                player.SoundLocation = "error.wav";
                player.Play();
            }

            // Status texts go through the Translator for the active language; statuses without a
            // case leave the status text unchanged.
            switch (e.NewStatus)
            {
                case TestStatus.FirstIdle:
                    _SetStatus(Translator.Instance._("Started"), Translator.Instance._("Test Waiting - Monitoring"));
                    break;
                case TestStatus.SecondIdle:
                    _SetStatus(Translator.Instance._("Started"), Translator.Instance._("Test Done - Monitoring"));
                    break;
                case TestStatus.Starting:
                    _SetStatus(Translator.Instance._("Starting"), "");
                    break;
                case TestStatus.Stopped:
                    _SetStatus(Translator.Instance._("Stopped"), "");
                    break;
                case TestStatus.UserCancelled:
                    _SetStatus(Translator.Instance._("Stopped"), Translator.Instance._("User Cancelled"));
                    break;
                case TestStatus.ErrorDetected:
                    _SetStatus(Translator.Instance._("Stopped"), Translator.Instance._("Error Detected"));
                    break;
                case TestStatus.Finished:
                    _SetStatus(Translator.Instance._("Finished"), "");
                    break;
                case TestStatus.Running:
                    // On a non-blocking error the test keeps running, and the second line shows
                    // the scheduler's current error count.
                    if (e.NewProcessStatus == TestProcessStatus.NonBlockingErrorDetected)
                        _SetStatus(Translator.Instance._("Testing"), TestScheduler.Instance.GetValue(TestValueType.ErrorCount) + " " + Translator.Instance._("Errors detected"));
                    else
                        _SetStatus(Translator.Instance._("Testing"), "");
                    break;
                case TestStatus.SensorOverMaxValue:
                    // With no alert info attached, the status text is left unchanged.
                    if (e.OverMaxAlertValueInfo != null)
                        _SetStatus(e.Sensor.CustomName + " " + Translator.Instance._("over maximum value !"),
                            "Value Reached: " + e.OverMaxAlertValueInfo.ValueReached.ToString("#####0.##") + " Max Value : " + e.OverMaxAlertValueInfo.MaxAlertValue.ToString("#####0.##"));
                    break;
                case TestStatus.SensorBelowMinValue:
                    if (e.BelowMinAlertValueInfo != null)
                        _SetStatus(e.Sensor.CustomName + " " + Translator.Instance._("below minimum value !"),
                            "Value Reached: " + e.BelowMinAlertValueInfo.ValueReached.ToString("#####0.##") + " Min Value : " + e.BelowMinAlertValueInfo.MinAlertValue.ToString("#####0.##"));
                    break;
                case TestStatus.CouldNotStart:
                    // Process statuses other than these two leave the status text unchanged.
                    if (e.NewProcessStatus == TestProcessStatus.BinaryMissing)
                        _SetStatus(Translator.Instance._("Could not start"), Translator.Instance._("Test binary is missing"));
                    else if (e.NewProcessStatus == TestProcessStatus.NotEnoughMemory)
                        _SetStatus(Translator.Instance._("Could not start"), Translator.Instance._("Not enough memory"));
                    break;
            }
        }
    }
}
