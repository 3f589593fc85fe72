namespace LANDARA
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using LANDARA.DesignControls;

    public partial class MainForm
    {
        #region Private Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::LANDARA.MainForm));
            this.MainPanel = new System.Windows.Forms.Panel();
            this.TestTabs = new LANDARA.DesignControls.TabBtnGroup();
            this.SysInfoGroup = new LANDARA.DesignControls.InfoGroup();
            this.HelpGroupMain = new LANDARA.DesignControls.HelpGroup();
            this.TestPanelManager = new LANDARA.DesignControls.PanelManager();
            this.CPUOCCTPanel = new LANDARA.DesignControls.ManagedPanel();
            this.CPUOCCTVirtualAsPhysicalLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTAutoLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTInfiniteLabel = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTEndIdlePeriodLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTEndIdlePeriodIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPUOCCTStartIdlePeriodLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTStartIdlePeriodIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPUOCCTIdleLabel = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTMinIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPUOCCTHourIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPUOCCTHLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTTestModeComboBox = new LANDARA.DesignControls.BNComboBox();
            this.CPUOCCTDurLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTTestTypeLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTMinLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTVirtualAsPhysicalCheckBox = new LANDARA.DesignControls.LANDARACheckBox();
            this.CPUOCCTTestModeLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPUOCCTCustomRadioBtn = new LANDARA.DesignControls.LANDARARadioButton();
            this.CPUOCCTInfiniteRadioBtn = new LANDARA.DesignControls.LANDARARadioButton();
            this.CPULinpackPanel = new LANDARA.DesignControls.ManagedPanel();
            this.CPULINPACKAutomaticLabel = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKInfiniteLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKVirtualAsPhysicalLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACK64BitLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKEndIdlePeriodLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKEndIdlePeriodIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPULINPACKStartIdlePeriodLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKStartIdlePeriodIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPULINPACKIdlePeriodLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKMinIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPULINPACKMemCombo = new LANDARA.DesignControls.BNComboBox();
            this.CPULINPACKHourIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPULINPACKMLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKMemIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.CPULINPACKMBLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKHLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKMemLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACK64BitCheckBox = new LANDARA.DesignControls.LANDARACheckBox();
            this.CPULINPACKVirtualAsPhysicalCheckBox = new LANDARA.DesignControls.LANDARACheckBox();
            this.CPULINPACKDurLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKTestTypeLbl = new LANDARA.DesignControls.LANDARALabel();
            this.CPULINPACKCustomRadioBtn = new LANDARA.DesignControls.LANDARARadioButton();
            this.CPULINPACKInfiniteRadioBtn = new LANDARA.DesignControls.LANDARARadioButton();
            this.GPU3DPanel = new LANDARA.DesignControls.ManagedPanel();
            this.GPU3DErrorCheckLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DFullScreenLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DAutomaticLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DInfiniteLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DEndIdlePeriodLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DEndIdlePeriodIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.GPU3DStartIdlePeriodLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DStartIdlePeriodIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.GPU3DIdlePeriodLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DMinIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.GPU3DHourIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.GPU3DMinLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DResXIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.GPU3DHzLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DShaderComplexityComboBox = new LANDARA.DesignControls.BNComboBox();
            this.GPU3DRefreshRateIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.Gu3dShaderComplexityLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DErrorCheckCheckBox = new LANDARA.DesignControls.LANDARACheckBox();
            this.GPU3DFullScreenCheckBox = new LANDARA.DesignControls.LANDARACheckBox();
            this.GPU3DAtLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DXLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DResYIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.GPU3DHLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DResLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DDurLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DTestTypeLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPU3DCustomRadioBtn = new LANDARA.DesignControls.LANDARARadioButton();
            this.GPU3DInfiniteRadioBtn = new LANDARA.DesignControls.LANDARARadioButton();
            this.PowerSupplyPanel = new LANDARA.DesignControls.ManagedPanel();
            this.PowerSupplyVirtualAsPhysicalLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupply64BitsLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyFullscreenLabel = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyAutomaticLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyInfiniteLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyLastIdleLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyEndIdlePeriodIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.PowerSupplyFirstIdleLabel = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyStartIdlePeriodIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.PowerSupplyIdlePeriodsLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyVirtualAsPhysicalCheckBox = new LANDARA.DesignControls.LANDARACheckBox();
            this.PowerSupply64BitCheckBox = new LANDARA.DesignControls.LANDARACheckBox();
            this.PowerSupplyFulScreenCheckBox = new LANDARA.DesignControls.LANDARACheckBox();
            this.PowerSupplyHzLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyRefreshRateIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.PowerSupplyAtLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyXLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyResYIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.PowerSupplyResXIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.PowerSupplyResolutionLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyMinIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.PowerSupplyHourIntTextBox = new LANDARA.DesignControls.IntTextBox();
            this.PowerSupplyMinLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyHLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyDurLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyTestTypeLbl = new LANDARA.DesignControls.LANDARALabel();
            this.PowerSupplyCustomRadioBtn = new LANDARA.DesignControls.LANDARARadioButton();
            this.PowerSupplyInfiniteRadioBtn = new LANDARA.DesignControls.LANDARARadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.LeftLine = new System.Windows.Forms.Label();
            this.BottomLine = new System.Windows.Forms.Label();
            this.RightLine = new System.Windows.Forms.Label();
            this.ZipBtn = new LANDARA.DesignControls.ImgBtn();
            this.ScreenshotBtn = new LANDARA.DesignControls.ImgBtn();
            this.MoveBtn = new LANDARA.DesignControls.ImgBtn();
            this.TrayBtn = new LANDARA.DesignControls.ImgBtn();
            this.MinBtn = new LANDARA.DesignControls.ImgBtn();
            this.CloseBtn = new LANDARA.DesignControls.ImgBtn();
            this.TimerLbl = new LANDARA.DesignControls.LANDARALabel();
            this.StatusLbl = new LANDARA.DesignControls.LANDARAStatusLabel();
            this.VersionLbl = new LANDARA.DesignControls.LANDARALabel();
            this.GPUMemtestPanel = new LANDARA.DesignControls.ManagedPanel();
            this.MonitoringBtn = new LANDARA.DesignControls.LANDARAVerticalLabel();
            this.MainPanel.SuspendLayout();
            this.TestPanelManager.SuspendLayout();
            this.CPUOCCTPanel.SuspendLayout();
            this.CPULinpackPanel.SuspendLayout();
            this.GPU3DPanel.SuspendLayout();
            this.PowerSupplyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.MainPanel.Controls.Add(this.TestTabs);
            this.MainPanel.Controls.Add(this.SysInfoGroup);
            this.MainPanel.Controls.Add(this.HelpGroupMain);
            this.MainPanel.Controls.Add(this.TestPanelManager);
            this.MainPanel.Location = new System.Drawing.Point(0, 110);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(530, 558);
            this.MainPanel.TabIndex = 10;
            // 
            // TestTabs
            // 
            this.TestTabs.Location = new System.Drawing.Point(6, 15);
            this.TestTabs.Name = "TestTabs";
            this.TestTabs.Size = new System.Drawing.Size(124, 215);
            this.TestTabs.TabIndex = 27;
            this.TestTabs.OnTabChanged += new LANDARA.DesignControls.TabChangedEventHandler(this.TestTabs_OnTabChanged);
            // 
            // SysInfoGroup
            // 
            this.SysInfoGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.SysInfoGroup.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SysInfoGroup.Hidden = false;
            this.SysInfoGroup.Location = new System.Drawing.Point(10, 255);
            this.SysInfoGroup.Name = "SysInfoGroup";
            this.SysInfoGroup.Size = new System.Drawing.Size(510, 39);
            this.SysInfoGroup.TabIndex = 21;
            this.SysInfoGroup.Title = "System Information";
            this.SysInfoGroup.InfoGroupResize += new LANDARA.DesignControls.InfoGroupResizeEventHandler(this.SysInfoGroupResize);
            // 
            // HelpGroupMain
            // 
            this.HelpGroupMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.HelpGroupMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("HelpGroupMain.BackgroundImage")));
            this.HelpGroupMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpGroupMain.HelpText = "I need Help !";
            this.HelpGroupMain.Hidden = false;
            this.HelpGroupMain.Location = new System.Drawing.Point(10, 310);
            this.HelpGroupMain.Name = "HelpGroupMain";
            this.HelpGroupMain.Size = new System.Drawing.Size(510, 60);
            this.HelpGroupMain.TabIndex = 20;
            this.HelpGroupMain.Title = "Help";
            this.HelpGroupMain.HelpGroupResize += new LANDARA.DesignControls.HelpGroupResizeEventHandler(this.HelpGroupMain_HelpGroupResize);
            // 
            // TestPanelManager
            // 
            this.TestPanelManager.Controls.Add(this.CPUOCCTPanel);
            this.TestPanelManager.Controls.Add(this.CPULinpackPanel);
            this.TestPanelManager.Controls.Add(this.GPU3DPanel);
            this.TestPanelManager.Controls.Add(this.PowerSupplyPanel);
            this.TestPanelManager.Location = new System.Drawing.Point(125, 2);
            this.TestPanelManager.Name = "TestPanelManager";
            this.TestPanelManager.SelectedIndex = 0;
            this.TestPanelManager.SelectedPanel = this.CPUOCCTPanel;
            this.TestPanelManager.Size = new System.Drawing.Size(400, 242);
            this.TestPanelManager.TabIndex = 13;
            // 
            // CPUOCCTPanel
            // 
            this.CPUOCCTPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(19)))), ((int)(((byte)(19)))));
            this.CPUOCCTPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CPUOCCTPanel.BackgroundImage")));
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTVirtualAsPhysicalLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTAutoLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTInfiniteLabel);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTEndIdlePeriodLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTEndIdlePeriodIntTextBox);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTStartIdlePeriodLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTStartIdlePeriodIntTextBox);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTIdleLabel);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTMinIntTextBox);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTHourIntTextBox);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTHLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTTestModeComboBox);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTDurLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTTestTypeLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTMinLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTVirtualAsPhysicalCheckBox);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTTestModeLbl);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTCustomRadioBtn);
            this.CPUOCCTPanel.Controls.Add(this.CPUOCCTInfiniteRadioBtn);
            this.CPUOCCTPanel.Location = new System.Drawing.Point(0, 0);
            this.CPUOCCTPanel.Name = "CPUOCCTPanel";
            this.CPUOCCTPanel.Size = new System.Drawing.Size(400, 242);
            this.CPUOCCTPanel.Text = "CPU : LANDARA";
            this.CPUOCCTPanel.OnBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OnBtnClick);
            this.CPUOCCTPanel.OffBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OffBtnClick);
            this.CPUOCCTPanel.OptionBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OptionBtnClick);
            // 
            // CPUOCCTVirtualAsPhysicalLbl
            // 
            this.CPUOCCTVirtualAsPhysicalLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTVirtualAsPhysicalLbl.DoTranslate = true;
            this.CPUOCCTVirtualAsPhysicalLbl.DrawBottomBorder = false;
            this.CPUOCCTVirtualAsPhysicalLbl.DrawLeftBorder = false;
            this.CPUOCCTVirtualAsPhysicalLbl.DrawRightBorder = false;
            this.CPUOCCTVirtualAsPhysicalLbl.DrawTopBorder = false;
            this.CPUOCCTVirtualAsPhysicalLbl.HelpText = null;
            this.CPUOCCTVirtualAsPhysicalLbl.KeyText = "Use all Logical Cores";
            this.CPUOCCTVirtualAsPhysicalLbl.Location = new System.Drawing.Point(155, 135);
            this.CPUOCCTVirtualAsPhysicalLbl.Name = "CPUOCCTVirtualAsPhysicalLbl";
            this.CPUOCCTVirtualAsPhysicalLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTVirtualAsPhysicalLbl.LANDARABorderSize = 1;
            this.CPUOCCTVirtualAsPhysicalLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTVirtualAsPhysicalLbl.Size = new System.Drawing.Size(150, 20);
            this.CPUOCCTVirtualAsPhysicalLbl.TabIndex = 48;
            this.CPUOCCTVirtualAsPhysicalLbl.Text = "Use all Logical Cores";
            this.CPUOCCTVirtualAsPhysicalLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPUOCCTAutoLbl
            // 
            this.CPUOCCTAutoLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTAutoLbl.DoTranslate = true;
            this.CPUOCCTAutoLbl.DrawBottomBorder = false;
            this.CPUOCCTAutoLbl.DrawLeftBorder = false;
            this.CPUOCCTAutoLbl.DrawRightBorder = false;
            this.CPUOCCTAutoLbl.DrawTopBorder = false;
            this.CPUOCCTAutoLbl.HelpText = null;
            this.CPUOCCTAutoLbl.KeyText = "Automatic";
            this.CPUOCCTAutoLbl.Location = new System.Drawing.Point(245, 10);
            this.CPUOCCTAutoLbl.Name = "CPUOCCTAutoLbl";
            this.CPUOCCTAutoLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTAutoLbl.LANDARABorderSize = 1;
            this.CPUOCCTAutoLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTAutoLbl.Size = new System.Drawing.Size(75, 20);
            this.CPUOCCTAutoLbl.TabIndex = 47;
            this.CPUOCCTAutoLbl.Text = "Automatic";
            this.CPUOCCTAutoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPUOCCTInfiniteLabel
            // 
            this.CPUOCCTInfiniteLabel.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTInfiniteLabel.DoTranslate = true;
            this.CPUOCCTInfiniteLabel.DrawBottomBorder = false;
            this.CPUOCCTInfiniteLabel.DrawLeftBorder = false;
            this.CPUOCCTInfiniteLabel.DrawRightBorder = false;
            this.CPUOCCTInfiniteLabel.DrawTopBorder = false;
            this.CPUOCCTInfiniteLabel.HelpText = null;
            this.CPUOCCTInfiniteLabel.KeyText = "Infinite";
            this.CPUOCCTInfiniteLabel.Location = new System.Drawing.Point(155, 10);
            this.CPUOCCTInfiniteLabel.Name = "CPUOCCTInfiniteLabel";
            this.CPUOCCTInfiniteLabel.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTInfiniteLabel.LANDARABorderSize = 1;
            this.CPUOCCTInfiniteLabel.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTInfiniteLabel.Size = new System.Drawing.Size(75, 20);
            this.CPUOCCTInfiniteLabel.TabIndex = 46;
            this.CPUOCCTInfiniteLabel.Text = "Infinite";
            this.CPUOCCTInfiniteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPUOCCTEndIdlePeriodLbl
            // 
            this.CPUOCCTEndIdlePeriodLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTEndIdlePeriodLbl.DoTranslate = true;
            this.CPUOCCTEndIdlePeriodLbl.DrawBottomBorder = false;
            this.CPUOCCTEndIdlePeriodLbl.DrawLeftBorder = false;
            this.CPUOCCTEndIdlePeriodLbl.DrawRightBorder = false;
            this.CPUOCCTEndIdlePeriodLbl.DrawTopBorder = false;
            this.CPUOCCTEndIdlePeriodLbl.HelpText = null;
            this.CPUOCCTEndIdlePeriodLbl.KeyText = "min at the end";
            this.CPUOCCTEndIdlePeriodLbl.Location = new System.Drawing.Point(180, 85);
            this.CPUOCCTEndIdlePeriodLbl.Name = "CPUOCCTEndIdlePeriodLbl";
            this.CPUOCCTEndIdlePeriodLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTEndIdlePeriodLbl.LANDARABorderSize = 1;
            this.CPUOCCTEndIdlePeriodLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTEndIdlePeriodLbl.Size = new System.Drawing.Size(130, 20);
            this.CPUOCCTEndIdlePeriodLbl.TabIndex = 45;
            this.CPUOCCTEndIdlePeriodLbl.Text = "min at the end";
            this.CPUOCCTEndIdlePeriodLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPUOCCTEndIdlePeriodIntTextBox
            // 
            this.CPUOCCTEndIdlePeriodIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPUOCCTEndIdlePeriodIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPUOCCTEndIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPUOCCTLastIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTEndIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPUOCCTLastIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTEndIdlePeriodIntTextBox.DefaultValue = 5;
            this.CPUOCCTEndIdlePeriodIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPUOCCTEndIdlePeriodIntTextBox.HelpText = null;
            this.CPUOCCTEndIdlePeriodIntTextBox.IsEnabledAndEditStr = true;
            this.CPUOCCTEndIdlePeriodIntTextBox.Location = new System.Drawing.Point(140, 85);
            this.CPUOCCTEndIdlePeriodIntTextBox.MaxValue = 10;
            this.CPUOCCTEndIdlePeriodIntTextBox.MinValue = 0;
            this.CPUOCCTEndIdlePeriodIntTextBox.Name = "CPUOCCTEndIdlePeriodIntTextBox";
            this.CPUOCCTEndIdlePeriodIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPUOCCTLastIdle;
            this.CPUOCCTEndIdlePeriodIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPUOCCTEndIdlePeriodIntTextBox.TabIndex = 44;
            // 
            // CPUOCCTStartIdlePeriodLbl
            // 
            this.CPUOCCTStartIdlePeriodLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTStartIdlePeriodLbl.DoTranslate = true;
            this.CPUOCCTStartIdlePeriodLbl.DrawBottomBorder = false;
            this.CPUOCCTStartIdlePeriodLbl.DrawLeftBorder = false;
            this.CPUOCCTStartIdlePeriodLbl.DrawRightBorder = false;
            this.CPUOCCTStartIdlePeriodLbl.DrawTopBorder = false;
            this.CPUOCCTStartIdlePeriodLbl.HelpText = null;
            this.CPUOCCTStartIdlePeriodLbl.KeyText = "min at the beginning";
            this.CPUOCCTStartIdlePeriodLbl.Location = new System.Drawing.Point(180, 60);
            this.CPUOCCTStartIdlePeriodLbl.Name = "CPUOCCTStartIdlePeriodLbl";
            this.CPUOCCTStartIdlePeriodLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTStartIdlePeriodLbl.LANDARABorderSize = 1;
            this.CPUOCCTStartIdlePeriodLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTStartIdlePeriodLbl.Size = new System.Drawing.Size(130, 20);
            this.CPUOCCTStartIdlePeriodLbl.TabIndex = 42;
            this.CPUOCCTStartIdlePeriodLbl.Text = "min at the beginning";
            this.CPUOCCTStartIdlePeriodLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPUOCCTStartIdlePeriodIntTextBox
            // 
            this.CPUOCCTStartIdlePeriodIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPUOCCTStartIdlePeriodIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPUOCCTStartIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPUOCCTFirstIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTStartIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPUOCCTFirstIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTStartIdlePeriodIntTextBox.DefaultValue = 1;
            this.CPUOCCTStartIdlePeriodIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPUOCCTStartIdlePeriodIntTextBox.HelpText = null;
            this.CPUOCCTStartIdlePeriodIntTextBox.IsEnabledAndEditStr = true;
            this.CPUOCCTStartIdlePeriodIntTextBox.Location = new System.Drawing.Point(140, 60);
            this.CPUOCCTStartIdlePeriodIntTextBox.MaxValue = 10;
            this.CPUOCCTStartIdlePeriodIntTextBox.MinValue = 0;
            this.CPUOCCTStartIdlePeriodIntTextBox.Name = "CPUOCCTStartIdlePeriodIntTextBox";
            this.CPUOCCTStartIdlePeriodIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPUOCCTFirstIdle;
            this.CPUOCCTStartIdlePeriodIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPUOCCTStartIdlePeriodIntTextBox.TabIndex = 41;
            // 
            // CPUOCCTIdleLabel
            // 
            this.CPUOCCTIdleLabel.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTIdleLabel.DoTranslate = true;
            this.CPUOCCTIdleLabel.DrawBottomBorder = false;
            this.CPUOCCTIdleLabel.DrawLeftBorder = false;
            this.CPUOCCTIdleLabel.DrawRightBorder = false;
            this.CPUOCCTIdleLabel.DrawTopBorder = false;
            this.CPUOCCTIdleLabel.HelpText = null;
            this.CPUOCCTIdleLabel.KeyText = "Idle Periods :";
            this.CPUOCCTIdleLabel.Location = new System.Drawing.Point(5, 60);
            this.CPUOCCTIdleLabel.Name = "CPUOCCTIdleLabel";
            this.CPUOCCTIdleLabel.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTIdleLabel.LANDARABorderSize = 1;
            this.CPUOCCTIdleLabel.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTIdleLabel.Size = new System.Drawing.Size(130, 20);
            this.CPUOCCTIdleLabel.TabIndex = 40;
            this.CPUOCCTIdleLabel.Text = "Idle Periods :";
            this.CPUOCCTIdleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CPUOCCTMinIntTextBox
            // 
            this.CPUOCCTMinIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPUOCCTMinIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPUOCCTMinIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPUOCCTTestMinDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTMinIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPUOCCTTestMinDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTMinIntTextBox.DefaultValue = 0;
            this.CPUOCCTMinIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPUOCCTMinIntTextBox.HelpText = null;
            this.CPUOCCTMinIntTextBox.IsEnabledAndEditStr = true;
            this.CPUOCCTMinIntTextBox.Location = new System.Drawing.Point(220, 35);
            this.CPUOCCTMinIntTextBox.MaxValue = 59;
            this.CPUOCCTMinIntTextBox.MinValue = 0;
            this.CPUOCCTMinIntTextBox.Name = "CPUOCCTMinIntTextBox";
            this.CPUOCCTMinIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPUOCCTTestMinDuration;
            this.CPUOCCTMinIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPUOCCTMinIntTextBox.TabIndex = 39;
            // 
            // CPUOCCTHourIntTextBox
            // 
            this.CPUOCCTHourIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPUOCCTHourIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPUOCCTHourIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPUOCCTTestHourDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTHourIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPUOCCTTestHourDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTHourIntTextBox.DefaultValue = 1;
            this.CPUOCCTHourIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPUOCCTHourIntTextBox.HelpText = null;
            this.CPUOCCTHourIntTextBox.IsEnabledAndEditStr = true;
            this.CPUOCCTHourIntTextBox.Location = new System.Drawing.Point(140, 35);
            this.CPUOCCTHourIntTextBox.MaxValue = 10000;
            this.CPUOCCTHourIntTextBox.MinValue = 0;
            this.CPUOCCTHourIntTextBox.Name = "CPUOCCTHourIntTextBox";
            this.CPUOCCTHourIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPUOCCTTestHourDuration;
            this.CPUOCCTHourIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPUOCCTHourIntTextBox.TabIndex = 36;
            // 
            // CPUOCCTHLbl
            // 
            this.CPUOCCTHLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTHLbl.DoTranslate = true;
            this.CPUOCCTHLbl.DrawBottomBorder = false;
            this.CPUOCCTHLbl.DrawLeftBorder = false;
            this.CPUOCCTHLbl.DrawRightBorder = false;
            this.CPUOCCTHLbl.DrawTopBorder = false;
            this.CPUOCCTHLbl.HelpText = null;
            this.CPUOCCTHLbl.KeyText = "h";
            this.CPUOCCTHLbl.Location = new System.Drawing.Point(180, 35);
            this.CPUOCCTHLbl.Name = "CPUOCCTHLbl";
            this.CPUOCCTHLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTHLbl.LANDARABorderSize = 1;
            this.CPUOCCTHLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTHLbl.Size = new System.Drawing.Size(35, 20);
            this.CPUOCCTHLbl.TabIndex = 23;
            this.CPUOCCTHLbl.Text = "h";
            this.CPUOCCTHLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPUOCCTTestModeComboBox
            // 
            this.CPUOCCTTestModeComboBox.BackColor = System.Drawing.Color.White;
            this.CPUOCCTTestModeComboBox.Color1 = System.Drawing.Color.Black;
            this.CPUOCCTTestModeComboBox.Color2 = System.Drawing.Color.Black;
            this.CPUOCCTTestModeComboBox.Color3 = System.Drawing.Color.Black;
            this.CPUOCCTTestModeComboBox.Color4 = System.Drawing.Color.Black;
            this.CPUOCCTTestModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", global::LANDARA.Properties.Settings.Default, "CPUOCCTTestMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTTestModeComboBox.DoTranslate = true;
            this.CPUOCCTTestModeComboBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.CPUOCCTTestModeComboBox.DropDownHeight = 200;
            this.CPUOCCTTestModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CPUOCCTTestModeComboBox.DropDownWidth = 158;
            this.CPUOCCTTestModeComboBox.ForeColor = System.Drawing.Color.Black;
            this.CPUOCCTTestModeComboBox.HelpText = null;
            this.CPUOCCTTestModeComboBox.IsDroppedDown = false;
            this.CPUOCCTTestModeComboBox.Items.AddRange(new object[] {
            "Small Data Set",
            "Medium Data Set",
            "Large Data Set"});
            this.CPUOCCTTestModeComboBox.KeyItems.AddRange(new object[] {
            "Small Data Set",
            "Medium Data Set",
            "Large Data Set"});
            this.CPUOCCTTestModeComboBox.Location = new System.Drawing.Point(140, 110);
            this.CPUOCCTTestModeComboBox.MaxDropDownItems = 8;
            this.CPUOCCTTestModeComboBox.Name = "CPUOCCTTestModeComboBox";
            this.CPUOCCTTestModeComboBox.SelectedIndex = global::LANDARA.Properties.Settings.Default.CPUOCCTTestMode;
            this.CPUOCCTTestModeComboBox.SelectedItem = "Small Data Set";
            this.CPUOCCTTestModeComboBox.Size = new System.Drawing.Size(158, 19);
            this.CPUOCCTTestModeComboBox.Soreted = false;
            this.CPUOCCTTestModeComboBox.TabIndex = 33;
            this.CPUOCCTTestModeComboBox.Text = "Small Data Set";
            // 
            // CPUOCCTDurLbl
            // 
            this.CPUOCCTDurLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTDurLbl.DoTranslate = true;
            this.CPUOCCTDurLbl.DrawBottomBorder = false;
            this.CPUOCCTDurLbl.DrawLeftBorder = false;
            this.CPUOCCTDurLbl.DrawRightBorder = false;
            this.CPUOCCTDurLbl.DrawTopBorder = false;
            this.CPUOCCTDurLbl.HelpText = null;
            this.CPUOCCTDurLbl.KeyText = "Duration :";
            this.CPUOCCTDurLbl.Location = new System.Drawing.Point(5, 35);
            this.CPUOCCTDurLbl.Name = "CPUOCCTDurLbl";
            this.CPUOCCTDurLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTDurLbl.LANDARABorderSize = 1;
            this.CPUOCCTDurLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTDurLbl.Size = new System.Drawing.Size(130, 20);
            this.CPUOCCTDurLbl.TabIndex = 20;
            this.CPUOCCTDurLbl.Text = "Duration :";
            this.CPUOCCTDurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CPUOCCTTestTypeLbl
            // 
            this.CPUOCCTTestTypeLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTTestTypeLbl.DoTranslate = true;
            this.CPUOCCTTestTypeLbl.DrawBottomBorder = false;
            this.CPUOCCTTestTypeLbl.DrawLeftBorder = false;
            this.CPUOCCTTestTypeLbl.DrawRightBorder = false;
            this.CPUOCCTTestTypeLbl.DrawTopBorder = false;
            this.CPUOCCTTestTypeLbl.HelpText = null;
            this.CPUOCCTTestTypeLbl.KeyText = "Test Type :";
            this.CPUOCCTTestTypeLbl.Location = new System.Drawing.Point(5, 10);
            this.CPUOCCTTestTypeLbl.Name = "CPUOCCTTestTypeLbl";
            this.CPUOCCTTestTypeLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTTestTypeLbl.LANDARABorderSize = 1;
            this.CPUOCCTTestTypeLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTTestTypeLbl.Size = new System.Drawing.Size(130, 20);
            this.CPUOCCTTestTypeLbl.TabIndex = 17;
            this.CPUOCCTTestTypeLbl.Text = "Test Type :";
            this.CPUOCCTTestTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CPUOCCTMinLbl
            // 
            this.CPUOCCTMinLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTMinLbl.DoTranslate = true;
            this.CPUOCCTMinLbl.DrawBottomBorder = false;
            this.CPUOCCTMinLbl.DrawLeftBorder = false;
            this.CPUOCCTMinLbl.DrawRightBorder = false;
            this.CPUOCCTMinLbl.DrawTopBorder = false;
            this.CPUOCCTMinLbl.HelpText = null;
            this.CPUOCCTMinLbl.KeyText = "min";
            this.CPUOCCTMinLbl.Location = new System.Drawing.Point(260, 35);
            this.CPUOCCTMinLbl.Name = "CPUOCCTMinLbl";
            this.CPUOCCTMinLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTMinLbl.LANDARABorderSize = 1;
            this.CPUOCCTMinLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTMinLbl.Size = new System.Drawing.Size(35, 20);
            this.CPUOCCTMinLbl.TabIndex = 24;
            this.CPUOCCTMinLbl.Text = "min";
            this.CPUOCCTMinLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPUOCCTVirtualAsPhysicalCheckBox
            // 
            this.CPUOCCTVirtualAsPhysicalCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTVirtualAsPhysicalCheckBox.Checked = global::LANDARA.Properties.Settings.Default.CPUOCCTVirtualAsPhysical;
            this.CPUOCCTVirtualAsPhysicalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CPUOCCTVirtualAsPhysicalCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LANDARA.Properties.Settings.Default, "CPUOCCTVirtualAsPhysical", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPUOCCTVirtualAsPhysicalCheckBox.DoTranslate = true;
            this.CPUOCCTVirtualAsPhysicalCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CPUOCCTVirtualAsPhysicalCheckBox.ForeColor = System.Drawing.Color.Black;
            this.CPUOCCTVirtualAsPhysicalCheckBox.HelpText = null;
            this.CPUOCCTVirtualAsPhysicalCheckBox.KeyText = "";
            this.CPUOCCTVirtualAsPhysicalCheckBox.Location = new System.Drawing.Point(140, 137);
            this.CPUOCCTVirtualAsPhysicalCheckBox.Name = "CPUOCCTVirtualAsPhysicalCheckBox";
            this.CPUOCCTVirtualAsPhysicalCheckBox.Size = new System.Drawing.Size(15, 20);
            this.CPUOCCTVirtualAsPhysicalCheckBox.TabIndex = 30;
            this.CPUOCCTVirtualAsPhysicalCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTVirtualAsPhysicalCheckBox.UseVisualStyleBackColor = false;
            // 
            // CPUOCCTTestModeLbl
            // 
            this.CPUOCCTTestModeLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTTestModeLbl.DoTranslate = true;
            this.CPUOCCTTestModeLbl.DrawBottomBorder = false;
            this.CPUOCCTTestModeLbl.DrawLeftBorder = false;
            this.CPUOCCTTestModeLbl.DrawRightBorder = false;
            this.CPUOCCTTestModeLbl.DrawTopBorder = false;
            this.CPUOCCTTestModeLbl.HelpText = null;
            this.CPUOCCTTestModeLbl.KeyText = "Test Mode :";
            this.CPUOCCTTestModeLbl.Location = new System.Drawing.Point(5, 110);
            this.CPUOCCTTestModeLbl.Name = "CPUOCCTTestModeLbl";
            this.CPUOCCTTestModeLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTTestModeLbl.LANDARABorderSize = 1;
            this.CPUOCCTTestModeLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPUOCCTTestModeLbl.Size = new System.Drawing.Size(130, 19);
            this.CPUOCCTTestModeLbl.TabIndex = 25;
            this.CPUOCCTTestModeLbl.Text = "Test Mode :";
            this.CPUOCCTTestModeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CPUOCCTCustomRadioBtn
            // 
            this.CPUOCCTCustomRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTCustomRadioBtn.DoTranslate = false;
            this.CPUOCCTCustomRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CPUOCCTCustomRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.CPUOCCTCustomRadioBtn.HelpText = null;
            this.CPUOCCTCustomRadioBtn.KeyText = "";
            this.CPUOCCTCustomRadioBtn.Location = new System.Drawing.Point(230, 14);
            this.CPUOCCTCustomRadioBtn.Name = "CPUOCCTCustomRadioBtn";
            this.CPUOCCTCustomRadioBtn.Size = new System.Drawing.Size(15, 15);
            this.CPUOCCTCustomRadioBtn.TabIndex = 19;
            this.CPUOCCTCustomRadioBtn.TextColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTCustomRadioBtn.UseVisualStyleBackColor = false;
            // 
            // CPUOCCTInfiniteRadioBtn
            // 
            this.CPUOCCTInfiniteRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.CPUOCCTInfiniteRadioBtn.Checked = true;
            this.CPUOCCTInfiniteRadioBtn.DoTranslate = false;
            this.CPUOCCTInfiniteRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CPUOCCTInfiniteRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.CPUOCCTInfiniteRadioBtn.HelpText = null;
            this.CPUOCCTInfiniteRadioBtn.KeyText = "";
            this.CPUOCCTInfiniteRadioBtn.Location = new System.Drawing.Point(140, 14);
            this.CPUOCCTInfiniteRadioBtn.Name = "CPUOCCTInfiniteRadioBtn";
            this.CPUOCCTInfiniteRadioBtn.Size = new System.Drawing.Size(15, 15);
            this.CPUOCCTInfiniteRadioBtn.TabIndex = 18;
            this.CPUOCCTInfiniteRadioBtn.TabStop = true;
            this.CPUOCCTInfiniteRadioBtn.TextColor = System.Drawing.Color.PapayaWhip;
            this.CPUOCCTInfiniteRadioBtn.UseVisualStyleBackColor = false;
            this.CPUOCCTInfiniteRadioBtn.CheckedChanged += new System.EventHandler(this.CPUOCCTInfiniteRadioBtn_CheckedChanged);
            // 
            // CPULinpackPanel
            // 
            this.CPULinpackPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CPULinpackPanel.BackgroundImage")));
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKAutomaticLabel);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKInfiniteLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKVirtualAsPhysicalLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACK64BitLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKEndIdlePeriodLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKEndIdlePeriodIntTextBox);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKStartIdlePeriodLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKStartIdlePeriodIntTextBox);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKIdlePeriodLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKMinIntTextBox);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKMemCombo);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKHourIntTextBox);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKMLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKMemIntTextBox);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKMBLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKHLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKMemLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACK64BitCheckBox);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKVirtualAsPhysicalCheckBox);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKDurLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKTestTypeLbl);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKCustomRadioBtn);
            this.CPULinpackPanel.Controls.Add(this.CPULINPACKInfiniteRadioBtn);
            this.CPULinpackPanel.Location = new System.Drawing.Point(0, 0);
            this.CPULinpackPanel.Name = "CPULinpackPanel";
            this.CPULinpackPanel.Size = new System.Drawing.Size(0, 0);
            this.CPULinpackPanel.Text = "CPU : LINPACK";
            this.CPULinpackPanel.OnBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OnBtnClick);
            this.CPULinpackPanel.OffBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OffBtnClick);
            this.CPULinpackPanel.OptionBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OptionBtnClick);
            // 
            // CPULINPACKAutomaticLabel
            // 
            this.CPULINPACKAutomaticLabel.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKAutomaticLabel.DoTranslate = true;
            this.CPULINPACKAutomaticLabel.DrawBottomBorder = false;
            this.CPULINPACKAutomaticLabel.DrawLeftBorder = false;
            this.CPULINPACKAutomaticLabel.DrawRightBorder = false;
            this.CPULINPACKAutomaticLabel.DrawTopBorder = false;
            this.CPULINPACKAutomaticLabel.HelpText = null;
            this.CPULINPACKAutomaticLabel.KeyText = "Automatic";
            this.CPULINPACKAutomaticLabel.Location = new System.Drawing.Point(245, 10);
            this.CPULINPACKAutomaticLabel.Name = "CPULINPACKAutomaticLabel";
            this.CPULINPACKAutomaticLabel.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKAutomaticLabel.LANDARABorderSize = 1;
            this.CPULINPACKAutomaticLabel.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKAutomaticLabel.Size = new System.Drawing.Size(75, 20);
            this.CPULINPACKAutomaticLabel.TabIndex = 66;
            this.CPULINPACKAutomaticLabel.Text = "Automatic";
            this.CPULINPACKAutomaticLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACKInfiniteLbl
            // 
            this.CPULINPACKInfiniteLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKInfiniteLbl.DoTranslate = true;
            this.CPULINPACKInfiniteLbl.DrawBottomBorder = false;
            this.CPULINPACKInfiniteLbl.DrawLeftBorder = false;
            this.CPULINPACKInfiniteLbl.DrawRightBorder = false;
            this.CPULINPACKInfiniteLbl.DrawTopBorder = false;
            this.CPULINPACKInfiniteLbl.HelpText = null;
            this.CPULINPACKInfiniteLbl.KeyText = "Infinite";
            this.CPULINPACKInfiniteLbl.Location = new System.Drawing.Point(155, 10);
            this.CPULINPACKInfiniteLbl.Name = "CPULINPACKInfiniteLbl";
            this.CPULINPACKInfiniteLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKInfiniteLbl.LANDARABorderSize = 1;
            this.CPULINPACKInfiniteLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKInfiniteLbl.Size = new System.Drawing.Size(75, 20);
            this.CPULINPACKInfiniteLbl.TabIndex = 65;
            this.CPULINPACKInfiniteLbl.Text = "Infinite";
            this.CPULINPACKInfiniteLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACKVirtualAsPhysicalLbl
            // 
            this.CPULINPACKVirtualAsPhysicalLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKVirtualAsPhysicalLbl.DoTranslate = true;
            this.CPULINPACKVirtualAsPhysicalLbl.DrawBottomBorder = false;
            this.CPULINPACKVirtualAsPhysicalLbl.DrawLeftBorder = false;
            this.CPULINPACKVirtualAsPhysicalLbl.DrawRightBorder = false;
            this.CPULINPACKVirtualAsPhysicalLbl.DrawTopBorder = false;
            this.CPULINPACKVirtualAsPhysicalLbl.HelpText = null;
            this.CPULINPACKVirtualAsPhysicalLbl.KeyText = "Use all Logical Cores";
            this.CPULINPACKVirtualAsPhysicalLbl.Location = new System.Drawing.Point(155, 160);
            this.CPULINPACKVirtualAsPhysicalLbl.Name = "CPULINPACKVirtualAsPhysicalLbl";
            this.CPULINPACKVirtualAsPhysicalLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKVirtualAsPhysicalLbl.LANDARABorderSize = 1;
            this.CPULINPACKVirtualAsPhysicalLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKVirtualAsPhysicalLbl.Size = new System.Drawing.Size(160, 20);
            this.CPULINPACKVirtualAsPhysicalLbl.TabIndex = 64;
            this.CPULINPACKVirtualAsPhysicalLbl.Text = "Use all Logical Cores";
            this.CPULINPACKVirtualAsPhysicalLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACK64BitLbl
            // 
            this.CPULINPACK64BitLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACK64BitLbl.DoTranslate = true;
            this.CPULINPACK64BitLbl.DrawBottomBorder = false;
            this.CPULINPACK64BitLbl.DrawLeftBorder = false;
            this.CPULINPACK64BitLbl.DrawRightBorder = false;
            this.CPULINPACK64BitLbl.DrawTopBorder = false;
            this.CPULINPACK64BitLbl.HelpText = null;
            this.CPULINPACK64BitLbl.KeyText = "64 Bits";
            this.CPULINPACK64BitLbl.Location = new System.Drawing.Point(155, 135);
            this.CPULINPACK64BitLbl.Name = "CPULINPACK64BitLbl";
            this.CPULINPACK64BitLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACK64BitLbl.LANDARABorderSize = 1;
            this.CPULINPACK64BitLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACK64BitLbl.Size = new System.Drawing.Size(160, 20);
            this.CPULINPACK64BitLbl.TabIndex = 63;
            this.CPULINPACK64BitLbl.Text = "64 Bits";
            this.CPULINPACK64BitLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACKEndIdlePeriodLbl
            // 
            this.CPULINPACKEndIdlePeriodLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKEndIdlePeriodLbl.DoTranslate = true;
            this.CPULINPACKEndIdlePeriodLbl.DrawBottomBorder = false;
            this.CPULINPACKEndIdlePeriodLbl.DrawLeftBorder = false;
            this.CPULINPACKEndIdlePeriodLbl.DrawRightBorder = false;
            this.CPULINPACKEndIdlePeriodLbl.DrawTopBorder = false;
            this.CPULINPACKEndIdlePeriodLbl.HelpText = null;
            this.CPULINPACKEndIdlePeriodLbl.KeyText = "min at the end";
            this.CPULINPACKEndIdlePeriodLbl.Location = new System.Drawing.Point(180, 85);
            this.CPULINPACKEndIdlePeriodLbl.Name = "CPULINPACKEndIdlePeriodLbl";
            this.CPULINPACKEndIdlePeriodLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKEndIdlePeriodLbl.LANDARABorderSize = 1;
            this.CPULINPACKEndIdlePeriodLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKEndIdlePeriodLbl.Size = new System.Drawing.Size(130, 20);
            this.CPULINPACKEndIdlePeriodLbl.TabIndex = 62;
            this.CPULINPACKEndIdlePeriodLbl.Text = "min at the end";
            this.CPULINPACKEndIdlePeriodLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACKEndIdlePeriodIntTextBox
            // 
            this.CPULINPACKEndIdlePeriodIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPULINPACKEndIdlePeriodIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPULINPACKEndIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPULINPACKLastIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKEndIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPULINPACKLastIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKEndIdlePeriodIntTextBox.DefaultValue = 5;
            this.CPULINPACKEndIdlePeriodIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKEndIdlePeriodIntTextBox.HelpText = null;
            this.CPULINPACKEndIdlePeriodIntTextBox.IsEnabledAndEditStr = true;
            this.CPULINPACKEndIdlePeriodIntTextBox.Location = new System.Drawing.Point(140, 85);
            this.CPULINPACKEndIdlePeriodIntTextBox.MaxValue = 10;
            this.CPULINPACKEndIdlePeriodIntTextBox.MinValue = 0;
            this.CPULINPACKEndIdlePeriodIntTextBox.Name = "CPULINPACKEndIdlePeriodIntTextBox";
            this.CPULINPACKEndIdlePeriodIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPULINPACKLastIdle;
            this.CPULINPACKEndIdlePeriodIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPULINPACKEndIdlePeriodIntTextBox.TabIndex = 61;
            // 
            // CPULINPACKStartIdlePeriodLbl
            // 
            this.CPULINPACKStartIdlePeriodLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKStartIdlePeriodLbl.DoTranslate = true;
            this.CPULINPACKStartIdlePeriodLbl.DrawBottomBorder = false;
            this.CPULINPACKStartIdlePeriodLbl.DrawLeftBorder = false;
            this.CPULINPACKStartIdlePeriodLbl.DrawRightBorder = false;
            this.CPULINPACKStartIdlePeriodLbl.DrawTopBorder = false;
            this.CPULINPACKStartIdlePeriodLbl.HelpText = null;
            this.CPULINPACKStartIdlePeriodLbl.KeyText = "min at the beginning";
            this.CPULINPACKStartIdlePeriodLbl.Location = new System.Drawing.Point(180, 60);
            this.CPULINPACKStartIdlePeriodLbl.Name = "CPULINPACKStartIdlePeriodLbl";
            this.CPULINPACKStartIdlePeriodLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKStartIdlePeriodLbl.LANDARABorderSize = 1;
            this.CPULINPACKStartIdlePeriodLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKStartIdlePeriodLbl.Size = new System.Drawing.Size(130, 20);
            this.CPULINPACKStartIdlePeriodLbl.TabIndex = 60;
            this.CPULINPACKStartIdlePeriodLbl.Text = "min at the beginning";
            this.CPULINPACKStartIdlePeriodLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACKStartIdlePeriodIntTextBox
            // 
            this.CPULINPACKStartIdlePeriodIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPULINPACKStartIdlePeriodIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPULINPACKStartIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPULINPACKFirstIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKStartIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPULINPACKFirstIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKStartIdlePeriodIntTextBox.DefaultValue = 1;
            this.CPULINPACKStartIdlePeriodIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKStartIdlePeriodIntTextBox.HelpText = null;
            this.CPULINPACKStartIdlePeriodIntTextBox.IsEnabledAndEditStr = true;
            this.CPULINPACKStartIdlePeriodIntTextBox.Location = new System.Drawing.Point(140, 60);
            this.CPULINPACKStartIdlePeriodIntTextBox.MaxValue = 10;
            this.CPULINPACKStartIdlePeriodIntTextBox.MinValue = 0;
            this.CPULINPACKStartIdlePeriodIntTextBox.Name = "CPULINPACKStartIdlePeriodIntTextBox";
            this.CPULINPACKStartIdlePeriodIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPULINPACKFirstIdle;
            this.CPULINPACKStartIdlePeriodIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPULINPACKStartIdlePeriodIntTextBox.TabIndex = 59;
            // 
            // CPULINPACKIdlePeriodLbl
            // 
            this.CPULINPACKIdlePeriodLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKIdlePeriodLbl.DoTranslate = true;
            this.CPULINPACKIdlePeriodLbl.DrawBottomBorder = false;
            this.CPULINPACKIdlePeriodLbl.DrawLeftBorder = false;
            this.CPULINPACKIdlePeriodLbl.DrawRightBorder = false;
            this.CPULINPACKIdlePeriodLbl.DrawTopBorder = false;
            this.CPULINPACKIdlePeriodLbl.HelpText = null;
            this.CPULINPACKIdlePeriodLbl.KeyText = "Idle Periods :";
            this.CPULINPACKIdlePeriodLbl.Location = new System.Drawing.Point(10, 60);
            this.CPULINPACKIdlePeriodLbl.Name = "CPULINPACKIdlePeriodLbl";
            this.CPULINPACKIdlePeriodLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKIdlePeriodLbl.LANDARABorderSize = 1;
            this.CPULINPACKIdlePeriodLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKIdlePeriodLbl.Size = new System.Drawing.Size(130, 20);
            this.CPULINPACKIdlePeriodLbl.TabIndex = 58;
            this.CPULINPACKIdlePeriodLbl.Text = "Idle Periods :";
            this.CPULINPACKIdlePeriodLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CPULINPACKMinIntTextBox
            // 
            this.CPULINPACKMinIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPULINPACKMinIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPULINPACKMinIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPULINPACKTestMinDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKMinIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPULINPACKTestMinDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKMinIntTextBox.DefaultValue = 0;
            this.CPULINPACKMinIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKMinIntTextBox.HelpText = null;
            this.CPULINPACKMinIntTextBox.IsEnabledAndEditStr = true;
            this.CPULINPACKMinIntTextBox.Location = new System.Drawing.Point(220, 35);
            this.CPULINPACKMinIntTextBox.MaxValue = 59;
            this.CPULINPACKMinIntTextBox.MinValue = 0;
            this.CPULINPACKMinIntTextBox.Name = "CPULINPACKMinIntTextBox";
            this.CPULINPACKMinIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPULINPACKTestMinDuration;
            this.CPULINPACKMinIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPULINPACKMinIntTextBox.TabIndex = 47;
            // 
            // CPULINPACKMemCombo
            // 
            this.CPULINPACKMemCombo.BackColor = System.Drawing.Color.White;
            this.CPULINPACKMemCombo.Color1 = System.Drawing.Color.Black;
            this.CPULINPACKMemCombo.Color2 = System.Drawing.Color.Black;
            this.CPULINPACKMemCombo.Color3 = System.Drawing.Color.Black;
            this.CPULINPACKMemCombo.Color4 = System.Drawing.Color.Black;
            this.CPULINPACKMemCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", global::LANDARA.Properties.Settings.Default, "CPULINPACKMemMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKMemCombo.DoTranslate = true;
            this.CPULINPACKMemCombo.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.CPULINPACKMemCombo.DropDownHeight = 200;
            this.CPULINPACKMemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CPULINPACKMemCombo.DropDownWidth = 95;
            this.CPULINPACKMemCombo.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKMemCombo.HelpText = null;
            this.CPULINPACKMemCombo.IsDroppedDown = false;
            this.CPULINPACKMemCombo.Items.AddRange(new object[] {
            "90%",
            "50%",
            "25%",
            "Custom"});
            this.CPULINPACKMemCombo.KeyItems.AddRange(new object[] {
            "25%",
            "50%",
            "90%",
            "Custom"});
            this.CPULINPACKMemCombo.Location = new System.Drawing.Point(140, 110);
            this.CPULINPACKMemCombo.MaxDropDownItems = 8;
            this.CPULINPACKMemCombo.Name = "CPULINPACKMemCombo";
            this.CPULINPACKMemCombo.SelectedIndex = global::LANDARA.Properties.Settings.Default.CPULINPACKMemMode;
            this.CPULINPACKMemCombo.SelectedItem = "90%";
            this.CPULINPACKMemCombo.Size = new System.Drawing.Size(95, 19);
            this.CPULINPACKMemCombo.Soreted = false;
            this.CPULINPACKMemCombo.TabIndex = 53;
            this.CPULINPACKMemCombo.Text = "90%";
            this.CPULINPACKMemCombo.SelectedValueChanged += new System.EventHandler(this.CPULINPACKMemCombo_SelectedValueChanged);
            // 
            // CPULINPACKHourIntTextBox
            // 
            this.CPULINPACKHourIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPULINPACKHourIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPULINPACKHourIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPULINPACKTestHourDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKHourIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPULINPACKTestHourDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKHourIntTextBox.DefaultValue = 1;
            this.CPULINPACKHourIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKHourIntTextBox.HelpText = null;
            this.CPULINPACKHourIntTextBox.IsEnabledAndEditStr = true;
            this.CPULINPACKHourIntTextBox.Location = new System.Drawing.Point(140, 35);
            this.CPULINPACKHourIntTextBox.MaxValue = 10000;
            this.CPULINPACKHourIntTextBox.MinValue = 0;
            this.CPULINPACKHourIntTextBox.Name = "CPULINPACKHourIntTextBox";
            this.CPULINPACKHourIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPULINPACKTestHourDuration;
            this.CPULINPACKHourIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPULINPACKHourIntTextBox.TabIndex = 46;
            // 
            // CPULINPACKMLbl
            // 
            this.CPULINPACKMLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKMLbl.DoTranslate = true;
            this.CPULINPACKMLbl.DrawBottomBorder = false;
            this.CPULINPACKMLbl.DrawLeftBorder = false;
            this.CPULINPACKMLbl.DrawRightBorder = false;
            this.CPULINPACKMLbl.DrawTopBorder = false;
            this.CPULINPACKMLbl.HelpText = null;
            this.CPULINPACKMLbl.KeyText = "min";
            this.CPULINPACKMLbl.Location = new System.Drawing.Point(260, 35);
            this.CPULINPACKMLbl.Name = "CPULINPACKMLbl";
            this.CPULINPACKMLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKMLbl.LANDARABorderSize = 1;
            this.CPULINPACKMLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKMLbl.Size = new System.Drawing.Size(35, 20);
            this.CPULINPACKMLbl.TabIndex = 45;
            this.CPULINPACKMLbl.Text = "min";
            this.CPULINPACKMLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACKMemIntTextBox
            // 
            this.CPULINPACKMemIntTextBox.BackColor = System.Drawing.Color.White;
            this.CPULINPACKMemIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CPULINPACKMemIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "CPULINPACKMemValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKMemIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "CPULINPACKMemValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKMemIntTextBox.DefaultValue = 0;
            this.CPULINPACKMemIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKMemIntTextBox.HelpText = null;
            this.CPULINPACKMemIntTextBox.IsEnabledAndEditStr = true;
            this.CPULINPACKMemIntTextBox.Location = new System.Drawing.Point(240, 110);
            this.CPULINPACKMemIntTextBox.MaxValue = 65000;
            this.CPULINPACKMemIntTextBox.MinValue = 0;
            this.CPULINPACKMemIntTextBox.Name = "CPULINPACKMemIntTextBox";
            this.CPULINPACKMemIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.CPULINPACKMemValue;
            this.CPULINPACKMemIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.CPULINPACKMemIntTextBox.TabIndex = 57;
            // 
            // CPULINPACKMBLbl
            // 
            this.CPULINPACKMBLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKMBLbl.DoTranslate = true;
            this.CPULINPACKMBLbl.DrawBottomBorder = false;
            this.CPULINPACKMBLbl.DrawLeftBorder = false;
            this.CPULINPACKMBLbl.DrawRightBorder = false;
            this.CPULINPACKMBLbl.DrawTopBorder = false;
            this.CPULINPACKMBLbl.HelpText = null;
            this.CPULINPACKMBLbl.KeyText = "MB";
            this.CPULINPACKMBLbl.Location = new System.Drawing.Point(280, 110);
            this.CPULINPACKMBLbl.Name = "CPULINPACKMBLbl";
            this.CPULINPACKMBLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKMBLbl.LANDARABorderSize = 1;
            this.CPULINPACKMBLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKMBLbl.Size = new System.Drawing.Size(35, 20);
            this.CPULINPACKMBLbl.TabIndex = 56;
            this.CPULINPACKMBLbl.Text = "MB";
            this.CPULINPACKMBLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACKHLbl
            // 
            this.CPULINPACKHLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKHLbl.DoTranslate = true;
            this.CPULINPACKHLbl.DrawBottomBorder = false;
            this.CPULINPACKHLbl.DrawLeftBorder = false;
            this.CPULINPACKHLbl.DrawRightBorder = false;
            this.CPULINPACKHLbl.DrawTopBorder = false;
            this.CPULINPACKHLbl.HelpText = null;
            this.CPULINPACKHLbl.KeyText = "h";
            this.CPULINPACKHLbl.Location = new System.Drawing.Point(180, 35);
            this.CPULINPACKHLbl.Name = "CPULINPACKHLbl";
            this.CPULINPACKHLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKHLbl.LANDARABorderSize = 1;
            this.CPULINPACKHLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKHLbl.Size = new System.Drawing.Size(35, 20);
            this.CPULINPACKHLbl.TabIndex = 44;
            this.CPULINPACKHLbl.Text = "h";
            this.CPULINPACKHLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULINPACKMemLbl
            // 
            this.CPULINPACKMemLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKMemLbl.DoTranslate = true;
            this.CPULINPACKMemLbl.DrawBottomBorder = false;
            this.CPULINPACKMemLbl.DrawLeftBorder = false;
            this.CPULINPACKMemLbl.DrawRightBorder = false;
            this.CPULINPACKMemLbl.DrawTopBorder = false;
            this.CPULINPACKMemLbl.HelpText = null;
            this.CPULINPACKMemLbl.KeyText = "Memory :";
            this.CPULINPACKMemLbl.Location = new System.Drawing.Point(10, 110);
            this.CPULINPACKMemLbl.Name = "CPULINPACKMemLbl";
            this.CPULINPACKMemLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKMemLbl.LANDARABorderSize = 1;
            this.CPULINPACKMemLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKMemLbl.Size = new System.Drawing.Size(130, 20);
            this.CPULINPACKMemLbl.TabIndex = 52;
            this.CPULINPACKMemLbl.Text = "Memory :";
            this.CPULINPACKMemLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CPULINPACK64BitCheckBox
            // 
            this.CPULINPACK64BitCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACK64BitCheckBox.Checked = global::LANDARA.Properties.Settings.Default.CPULINPACK64Bits;
            this.CPULINPACK64BitCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CPULINPACK64BitCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LANDARA.Properties.Settings.Default, "CPULINPACK64Bits", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACK64BitCheckBox.DoTranslate = false;
            this.CPULINPACK64BitCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CPULINPACK64BitCheckBox.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACK64BitCheckBox.HelpText = null;
            this.CPULINPACK64BitCheckBox.KeyText = "";
            this.CPULINPACK64BitCheckBox.Location = new System.Drawing.Point(140, 137);
            this.CPULINPACK64BitCheckBox.Name = "CPULINPACK64BitCheckBox";
            this.CPULINPACK64BitCheckBox.Size = new System.Drawing.Size(17, 20);
            this.CPULINPACK64BitCheckBox.TabIndex = 51;
            this.CPULINPACK64BitCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACK64BitCheckBox.UseVisualStyleBackColor = false;
            // 
            // CPULINPACKVirtualAsPhysicalCheckBox
            // 
            this.CPULINPACKVirtualAsPhysicalCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKVirtualAsPhysicalCheckBox.Checked = global::LANDARA.Properties.Settings.Default.CPULINPACKVirtualAsPhysical;
            this.CPULINPACKVirtualAsPhysicalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CPULINPACKVirtualAsPhysicalCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LANDARA.Properties.Settings.Default, "CPULINPACKVirtualAsPhysical", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CPULINPACKVirtualAsPhysicalCheckBox.DoTranslate = true;
            this.CPULINPACKVirtualAsPhysicalCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CPULINPACKVirtualAsPhysicalCheckBox.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKVirtualAsPhysicalCheckBox.HelpText = null;
            this.CPULINPACKVirtualAsPhysicalCheckBox.KeyText = "";
            this.CPULINPACKVirtualAsPhysicalCheckBox.Location = new System.Drawing.Point(140, 162);
            this.CPULINPACKVirtualAsPhysicalCheckBox.Name = "CPULINPACKVirtualAsPhysicalCheckBox";
            this.CPULINPACKVirtualAsPhysicalCheckBox.Size = new System.Drawing.Size(17, 20);
            this.CPULINPACKVirtualAsPhysicalCheckBox.TabIndex = 50;
            this.CPULINPACKVirtualAsPhysicalCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKVirtualAsPhysicalCheckBox.UseVisualStyleBackColor = false;
            // 
            // CPULINPACKDurLbl
            // 
            this.CPULINPACKDurLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKDurLbl.DoTranslate = true;
            this.CPULINPACKDurLbl.DrawBottomBorder = false;
            this.CPULINPACKDurLbl.DrawLeftBorder = false;
            this.CPULINPACKDurLbl.DrawRightBorder = false;
            this.CPULINPACKDurLbl.DrawTopBorder = false;
            this.CPULINPACKDurLbl.HelpText = null;
            this.CPULINPACKDurLbl.KeyText = "Duration :";
            this.CPULINPACKDurLbl.Location = new System.Drawing.Point(10, 35);
            this.CPULINPACKDurLbl.Name = "CPULINPACKDurLbl";
            this.CPULINPACKDurLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKDurLbl.LANDARABorderSize = 1;
            this.CPULINPACKDurLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKDurLbl.Size = new System.Drawing.Size(130, 20);
            this.CPULINPACKDurLbl.TabIndex = 43;
            this.CPULINPACKDurLbl.Text = "Duration :";
            this.CPULINPACKDurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CPULINPACKTestTypeLbl
            // 
            this.CPULINPACKTestTypeLbl.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKTestTypeLbl.DoTranslate = true;
            this.CPULINPACKTestTypeLbl.DrawBottomBorder = false;
            this.CPULINPACKTestTypeLbl.DrawLeftBorder = false;
            this.CPULINPACKTestTypeLbl.DrawRightBorder = false;
            this.CPULINPACKTestTypeLbl.DrawTopBorder = false;
            this.CPULINPACKTestTypeLbl.HelpText = null;
            this.CPULINPACKTestTypeLbl.KeyText = "Test Type :";
            this.CPULINPACKTestTypeLbl.Location = new System.Drawing.Point(10, 10);
            this.CPULINPACKTestTypeLbl.Name = "CPULINPACKTestTypeLbl";
            this.CPULINPACKTestTypeLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKTestTypeLbl.LANDARABorderSize = 1;
            this.CPULINPACKTestTypeLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CPULINPACKTestTypeLbl.Size = new System.Drawing.Size(130, 20);
            this.CPULINPACKTestTypeLbl.TabIndex = 40;
            this.CPULINPACKTestTypeLbl.Text = "Test Type :";
            this.CPULINPACKTestTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CPULINPACKCustomRadioBtn
            // 
            this.CPULINPACKCustomRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKCustomRadioBtn.DoTranslate = true;
            this.CPULINPACKCustomRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CPULINPACKCustomRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKCustomRadioBtn.HelpText = null;
            this.CPULINPACKCustomRadioBtn.KeyText = "";
            this.CPULINPACKCustomRadioBtn.Location = new System.Drawing.Point(230, 13);
            this.CPULINPACKCustomRadioBtn.Name = "CPULINPACKCustomRadioBtn";
            this.CPULINPACKCustomRadioBtn.Size = new System.Drawing.Size(17, 17);
            this.CPULINPACKCustomRadioBtn.TabIndex = 42;
            this.CPULINPACKCustomRadioBtn.TextColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKCustomRadioBtn.UseVisualStyleBackColor = false;
            // 
            // CPULINPACKInfiniteRadioBtn
            // 
            this.CPULINPACKInfiniteRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.CPULINPACKInfiniteRadioBtn.Checked = true;
            this.CPULINPACKInfiniteRadioBtn.DoTranslate = true;
            this.CPULINPACKInfiniteRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CPULINPACKInfiniteRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.CPULINPACKInfiniteRadioBtn.HelpText = null;
            this.CPULINPACKInfiniteRadioBtn.KeyText = "";
            this.CPULINPACKInfiniteRadioBtn.Location = new System.Drawing.Point(140, 13);
            this.CPULINPACKInfiniteRadioBtn.Name = "CPULINPACKInfiniteRadioBtn";
            this.CPULINPACKInfiniteRadioBtn.Size = new System.Drawing.Size(17, 17);
            this.CPULINPACKInfiniteRadioBtn.TabIndex = 41;
            this.CPULINPACKInfiniteRadioBtn.TabStop = true;
            this.CPULINPACKInfiniteRadioBtn.TextColor = System.Drawing.Color.PapayaWhip;
            this.CPULINPACKInfiniteRadioBtn.UseVisualStyleBackColor = false;
            this.CPULINPACKInfiniteRadioBtn.CheckedChanged += new System.EventHandler(this.CPULINPACKInfiniteRadioBtn_CheckedChanged);
            // 
            // GPU3DPanel
            // 
            this.GPU3DPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GPU3DPanel.BackgroundImage")));
            this.GPU3DPanel.Controls.Add(this.GPU3DErrorCheckLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DFullScreenLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DAutomaticLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DInfiniteLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DEndIdlePeriodLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DEndIdlePeriodIntTextBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DStartIdlePeriodLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DStartIdlePeriodIntTextBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DIdlePeriodLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DMinIntTextBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DHourIntTextBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DMinLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DResXIntTextBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DHzLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DShaderComplexityComboBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DRefreshRateIntTextBox);
            this.GPU3DPanel.Controls.Add(this.Gu3dShaderComplexityLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DErrorCheckCheckBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DFullScreenCheckBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DAtLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DXLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DResYIntTextBox);
            this.GPU3DPanel.Controls.Add(this.GPU3DHLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DResLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DDurLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DTestTypeLbl);
            this.GPU3DPanel.Controls.Add(this.GPU3DCustomRadioBtn);
            this.GPU3DPanel.Controls.Add(this.GPU3DInfiniteRadioBtn);
            this.GPU3DPanel.Location = new System.Drawing.Point(0, 0);
            this.GPU3DPanel.Name = "GPU3DPanel";
            this.GPU3DPanel.Size = new System.Drawing.Size(0, 0);
            this.GPU3DPanel.Text = "GPU : 3D";
            this.GPU3DPanel.OnBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OnBtnClick);
            this.GPU3DPanel.OffBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OffBtnClick);
            this.GPU3DPanel.OptionBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OptionBtnClick);
            // 
            // GPU3DErrorCheckLbl
            // 
            this.GPU3DErrorCheckLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DErrorCheckLbl.DoTranslate = true;
            this.GPU3DErrorCheckLbl.DrawBottomBorder = false;
            this.GPU3DErrorCheckLbl.DrawLeftBorder = false;
            this.GPU3DErrorCheckLbl.DrawRightBorder = false;
            this.GPU3DErrorCheckLbl.DrawTopBorder = false;
            this.GPU3DErrorCheckLbl.HelpText = null;
            this.GPU3DErrorCheckLbl.KeyText = "Error Check";
            this.GPU3DErrorCheckLbl.Location = new System.Drawing.Point(155, 185);
            this.GPU3DErrorCheckLbl.Name = "GPU3DErrorCheckLbl";
            this.GPU3DErrorCheckLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DErrorCheckLbl.LANDARABorderSize = 1;
            this.GPU3DErrorCheckLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DErrorCheckLbl.Size = new System.Drawing.Size(155, 20);
            this.GPU3DErrorCheckLbl.TabIndex = 77;
            this.GPU3DErrorCheckLbl.Text = "Error Check";
            this.GPU3DErrorCheckLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DFullScreenLbl
            // 
            this.GPU3DFullScreenLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DFullScreenLbl.DoTranslate = true;
            this.GPU3DFullScreenLbl.DrawBottomBorder = false;
            this.GPU3DFullScreenLbl.DrawLeftBorder = false;
            this.GPU3DFullScreenLbl.DrawRightBorder = false;
            this.GPU3DFullScreenLbl.DrawTopBorder = false;
            this.GPU3DFullScreenLbl.HelpText = null;
            this.GPU3DFullScreenLbl.KeyText = "FullScreen";
            this.GPU3DFullScreenLbl.Location = new System.Drawing.Point(155, 160);
            this.GPU3DFullScreenLbl.Name = "GPU3DFullScreenLbl";
            this.GPU3DFullScreenLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DFullScreenLbl.LANDARABorderSize = 1;
            this.GPU3DFullScreenLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DFullScreenLbl.Size = new System.Drawing.Size(155, 20);
            this.GPU3DFullScreenLbl.TabIndex = 76;
            this.GPU3DFullScreenLbl.Text = "FullScreen";
            this.GPU3DFullScreenLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DAutomaticLbl
            // 
            this.GPU3DAutomaticLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DAutomaticLbl.DoTranslate = true;
            this.GPU3DAutomaticLbl.DrawBottomBorder = false;
            this.GPU3DAutomaticLbl.DrawLeftBorder = false;
            this.GPU3DAutomaticLbl.DrawRightBorder = false;
            this.GPU3DAutomaticLbl.DrawTopBorder = false;
            this.GPU3DAutomaticLbl.HelpText = null;
            this.GPU3DAutomaticLbl.KeyText = "Automatic";
            this.GPU3DAutomaticLbl.Location = new System.Drawing.Point(245, 10);
            this.GPU3DAutomaticLbl.Name = "GPU3DAutomaticLbl";
            this.GPU3DAutomaticLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DAutomaticLbl.LANDARABorderSize = 1;
            this.GPU3DAutomaticLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DAutomaticLbl.Size = new System.Drawing.Size(75, 20);
            this.GPU3DAutomaticLbl.TabIndex = 75;
            this.GPU3DAutomaticLbl.Text = "Automatic";
            this.GPU3DAutomaticLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DInfiniteLbl
            // 
            this.GPU3DInfiniteLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DInfiniteLbl.DoTranslate = true;
            this.GPU3DInfiniteLbl.DrawBottomBorder = false;
            this.GPU3DInfiniteLbl.DrawLeftBorder = false;
            this.GPU3DInfiniteLbl.DrawRightBorder = false;
            this.GPU3DInfiniteLbl.DrawTopBorder = false;
            this.GPU3DInfiniteLbl.HelpText = null;
            this.GPU3DInfiniteLbl.KeyText = "Infinite";
            this.GPU3DInfiniteLbl.Location = new System.Drawing.Point(155, 10);
            this.GPU3DInfiniteLbl.Name = "GPU3DInfiniteLbl";
            this.GPU3DInfiniteLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DInfiniteLbl.LANDARABorderSize = 1;
            this.GPU3DInfiniteLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DInfiniteLbl.Size = new System.Drawing.Size(75, 20);
            this.GPU3DInfiniteLbl.TabIndex = 74;
            this.GPU3DInfiniteLbl.Text = "Infinite";
            this.GPU3DInfiniteLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DEndIdlePeriodLbl
            // 
            this.GPU3DEndIdlePeriodLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DEndIdlePeriodLbl.DoTranslate = true;
            this.GPU3DEndIdlePeriodLbl.DrawBottomBorder = false;
            this.GPU3DEndIdlePeriodLbl.DrawLeftBorder = false;
            this.GPU3DEndIdlePeriodLbl.DrawRightBorder = false;
            this.GPU3DEndIdlePeriodLbl.DrawTopBorder = false;
            this.GPU3DEndIdlePeriodLbl.HelpText = null;
            this.GPU3DEndIdlePeriodLbl.KeyText = "min at the end";
            this.GPU3DEndIdlePeriodLbl.Location = new System.Drawing.Point(180, 85);
            this.GPU3DEndIdlePeriodLbl.Name = "GPU3DEndIdlePeriodLbl";
            this.GPU3DEndIdlePeriodLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DEndIdlePeriodLbl.LANDARABorderSize = 1;
            this.GPU3DEndIdlePeriodLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DEndIdlePeriodLbl.Size = new System.Drawing.Size(130, 20);
            this.GPU3DEndIdlePeriodLbl.TabIndex = 73;
            this.GPU3DEndIdlePeriodLbl.Text = "min at the end";
            this.GPU3DEndIdlePeriodLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DEndIdlePeriodIntTextBox
            // 
            this.GPU3DEndIdlePeriodIntTextBox.BackColor = System.Drawing.Color.White;
            this.GPU3DEndIdlePeriodIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPU3DEndIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "GPU3DLastIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DEndIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "GPU3DLastIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DEndIdlePeriodIntTextBox.DefaultValue = 5;
            this.GPU3DEndIdlePeriodIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DEndIdlePeriodIntTextBox.HelpText = null;
            this.GPU3DEndIdlePeriodIntTextBox.IsEnabledAndEditStr = true;
            this.GPU3DEndIdlePeriodIntTextBox.Location = new System.Drawing.Point(140, 85);
            this.GPU3DEndIdlePeriodIntTextBox.MaxValue = 10;
            this.GPU3DEndIdlePeriodIntTextBox.MinValue = 0;
            this.GPU3DEndIdlePeriodIntTextBox.Name = "GPU3DEndIdlePeriodIntTextBox";
            this.GPU3DEndIdlePeriodIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.GPU3DLastIdle;
            this.GPU3DEndIdlePeriodIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.GPU3DEndIdlePeriodIntTextBox.TabIndex = 72;
            // 
            // GPU3DStartIdlePeriodLbl
            // 
            this.GPU3DStartIdlePeriodLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DStartIdlePeriodLbl.DoTranslate = true;
            this.GPU3DStartIdlePeriodLbl.DrawBottomBorder = false;
            this.GPU3DStartIdlePeriodLbl.DrawLeftBorder = false;
            this.GPU3DStartIdlePeriodLbl.DrawRightBorder = false;
            this.GPU3DStartIdlePeriodLbl.DrawTopBorder = false;
            this.GPU3DStartIdlePeriodLbl.HelpText = null;
            this.GPU3DStartIdlePeriodLbl.KeyText = "min at the beginning";
            this.GPU3DStartIdlePeriodLbl.Location = new System.Drawing.Point(180, 60);
            this.GPU3DStartIdlePeriodLbl.Name = "GPU3DStartIdlePeriodLbl";
            this.GPU3DStartIdlePeriodLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DStartIdlePeriodLbl.LANDARABorderSize = 1;
            this.GPU3DStartIdlePeriodLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DStartIdlePeriodLbl.Size = new System.Drawing.Size(130, 20);
            this.GPU3DStartIdlePeriodLbl.TabIndex = 71;
            this.GPU3DStartIdlePeriodLbl.Text = "min at the beginning";
            this.GPU3DStartIdlePeriodLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DStartIdlePeriodIntTextBox
            // 
            this.GPU3DStartIdlePeriodIntTextBox.BackColor = System.Drawing.Color.White;
            this.GPU3DStartIdlePeriodIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPU3DStartIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "GPU3DFirstIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DStartIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "GPU3DFirstIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DStartIdlePeriodIntTextBox.DefaultValue = 1;
            this.GPU3DStartIdlePeriodIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DStartIdlePeriodIntTextBox.HelpText = null;
            this.GPU3DStartIdlePeriodIntTextBox.IsEnabledAndEditStr = true;
            this.GPU3DStartIdlePeriodIntTextBox.Location = new System.Drawing.Point(140, 60);
            this.GPU3DStartIdlePeriodIntTextBox.MaxValue = 10;
            this.GPU3DStartIdlePeriodIntTextBox.MinValue = 0;
            this.GPU3DStartIdlePeriodIntTextBox.Name = "GPU3DStartIdlePeriodIntTextBox";
            this.GPU3DStartIdlePeriodIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.GPU3DFirstIdle;
            this.GPU3DStartIdlePeriodIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.GPU3DStartIdlePeriodIntTextBox.TabIndex = 70;
            // 
            // GPU3DIdlePeriodLbl
            // 
            this.GPU3DIdlePeriodLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DIdlePeriodLbl.DoTranslate = true;
            this.GPU3DIdlePeriodLbl.DrawBottomBorder = false;
            this.GPU3DIdlePeriodLbl.DrawLeftBorder = false;
            this.GPU3DIdlePeriodLbl.DrawRightBorder = false;
            this.GPU3DIdlePeriodLbl.DrawTopBorder = false;
            this.GPU3DIdlePeriodLbl.HelpText = null;
            this.GPU3DIdlePeriodLbl.KeyText = "Idle Periods :";
            this.GPU3DIdlePeriodLbl.Location = new System.Drawing.Point(5, 60);
            this.GPU3DIdlePeriodLbl.Name = "GPU3DIdlePeriodLbl";
            this.GPU3DIdlePeriodLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DIdlePeriodLbl.LANDARABorderSize = 1;
            this.GPU3DIdlePeriodLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DIdlePeriodLbl.Size = new System.Drawing.Size(130, 20);
            this.GPU3DIdlePeriodLbl.TabIndex = 69;
            this.GPU3DIdlePeriodLbl.Text = "Idle Periods :";
            this.GPU3DIdlePeriodLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GPU3DMinIntTextBox
            // 
            this.GPU3DMinIntTextBox.BackColor = System.Drawing.Color.White;
            this.GPU3DMinIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPU3DMinIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "GPU3DTestMinDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DMinIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "GPU3DTestMinDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DMinIntTextBox.DefaultValue = 0;
            this.GPU3DMinIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DMinIntTextBox.HelpText = null;
            this.GPU3DMinIntTextBox.IsEnabledAndEditStr = true;
            this.GPU3DMinIntTextBox.Location = new System.Drawing.Point(220, 35);
            this.GPU3DMinIntTextBox.MaxValue = 59;
            this.GPU3DMinIntTextBox.MinValue = 0;
            this.GPU3DMinIntTextBox.Name = "GPU3DMinIntTextBox";
            this.GPU3DMinIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.GPU3DTestMinDuration;
            this.GPU3DMinIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.GPU3DMinIntTextBox.TabIndex = 55;
            // 
            // GPU3DHourIntTextBox
            // 
            this.GPU3DHourIntTextBox.BackColor = System.Drawing.Color.White;
            this.GPU3DHourIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPU3DHourIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "GPU3DTestHourDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DHourIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "GPU3DTestHourDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DHourIntTextBox.DefaultValue = 1;
            this.GPU3DHourIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DHourIntTextBox.HelpText = null;
            this.GPU3DHourIntTextBox.IsEnabledAndEditStr = true;
            this.GPU3DHourIntTextBox.Location = new System.Drawing.Point(140, 35);
            this.GPU3DHourIntTextBox.MaxValue = 10000;
            this.GPU3DHourIntTextBox.MinValue = 0;
            this.GPU3DHourIntTextBox.Name = "GPU3DHourIntTextBox";
            this.GPU3DHourIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.GPU3DTestHourDuration;
            this.GPU3DHourIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.GPU3DHourIntTextBox.TabIndex = 54;
            // 
            // GPU3DMinLbl
            // 
            this.GPU3DMinLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DMinLbl.DoTranslate = true;
            this.GPU3DMinLbl.DrawBottomBorder = false;
            this.GPU3DMinLbl.DrawLeftBorder = false;
            this.GPU3DMinLbl.DrawRightBorder = false;
            this.GPU3DMinLbl.DrawTopBorder = false;
            this.GPU3DMinLbl.HelpText = null;
            this.GPU3DMinLbl.KeyText = "min";
            this.GPU3DMinLbl.Location = new System.Drawing.Point(260, 35);
            this.GPU3DMinLbl.Name = "GPU3DMinLbl";
            this.GPU3DMinLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DMinLbl.LANDARABorderSize = 1;
            this.GPU3DMinLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DMinLbl.Size = new System.Drawing.Size(35, 20);
            this.GPU3DMinLbl.TabIndex = 53;
            this.GPU3DMinLbl.Text = "min";
            this.GPU3DMinLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DResXIntTextBox
            // 
            this.GPU3DResXIntTextBox.BackColor = System.Drawing.Color.White;
            this.GPU3DResXIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPU3DResXIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "GPU3DResX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DResXIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "GPU3DResX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DResXIntTextBox.DefaultValue = 1024;
            this.GPU3DResXIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DResXIntTextBox.HelpText = null;
            this.GPU3DResXIntTextBox.IsEnabledAndEditStr = true;
            this.GPU3DResXIntTextBox.Location = new System.Drawing.Point(140, 110);
            this.GPU3DResXIntTextBox.MaxValue = 10000;
            this.GPU3DResXIntTextBox.MinValue = 0;
            this.GPU3DResXIntTextBox.Name = "GPU3DResXIntTextBox";
            this.GPU3DResXIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.GPU3DResX;
            this.GPU3DResXIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.GPU3DResXIntTextBox.TabIndex = 57;
            // 
            // GPU3DHzLbl
            // 
            this.GPU3DHzLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DHzLbl.DoTranslate = true;
            this.GPU3DHzLbl.DrawBottomBorder = false;
            this.GPU3DHzLbl.DrawLeftBorder = false;
            this.GPU3DHzLbl.DrawRightBorder = false;
            this.GPU3DHzLbl.DrawTopBorder = false;
            this.GPU3DHzLbl.HelpText = null;
            this.GPU3DHzLbl.KeyText = "Hz";
            this.GPU3DHzLbl.Location = new System.Drawing.Point(290, 110);
            this.GPU3DHzLbl.Name = "GPU3DHzLbl";
            this.GPU3DHzLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DHzLbl.LANDARABorderSize = 1;
            this.GPU3DHzLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DHzLbl.Size = new System.Drawing.Size(30, 20);
            this.GPU3DHzLbl.TabIndex = 62;
            this.GPU3DHzLbl.Text = "Hz";
            this.GPU3DHzLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DShaderComplexityComboBox
            // 
            this.GPU3DShaderComplexityComboBox.BackColor = System.Drawing.Color.White;
            this.GPU3DShaderComplexityComboBox.Color1 = System.Drawing.Color.Black;
            this.GPU3DShaderComplexityComboBox.Color2 = System.Drawing.Color.Black;
            this.GPU3DShaderComplexityComboBox.Color3 = System.Drawing.Color.Black;
            this.GPU3DShaderComplexityComboBox.Color4 = System.Drawing.Color.Black;
            this.GPU3DShaderComplexityComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", global::LANDARA.Properties.Settings.Default, "GPU3DShaderComplexity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DShaderComplexityComboBox.DoTranslate = true;
            this.GPU3DShaderComplexityComboBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.GPU3DShaderComplexityComboBox.DropDownHeight = 200;
            this.GPU3DShaderComplexityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.GPU3DShaderComplexityComboBox.DropDownWidth = 95;
            this.GPU3DShaderComplexityComboBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DShaderComplexityComboBox.HelpText = null;
            this.GPU3DShaderComplexityComboBox.IsDroppedDown = false;
            this.GPU3DShaderComplexityComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.GPU3DShaderComplexityComboBox.KeyItems.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.GPU3DShaderComplexityComboBox.Location = new System.Drawing.Point(140, 137);
            this.GPU3DShaderComplexityComboBox.MaxDropDownItems = 8;
            this.GPU3DShaderComplexityComboBox.Name = "GPU3DShaderComplexityComboBox";
            this.GPU3DShaderComplexityComboBox.SelectedIndex = global::LANDARA.Properties.Settings.Default.GPU3DShaderComplexity;
            this.GPU3DShaderComplexityComboBox.SelectedItem = "1";
            this.GPU3DShaderComplexityComboBox.Size = new System.Drawing.Size(95, 19);
            this.GPU3DShaderComplexityComboBox.Soreted = false;
            this.GPU3DShaderComplexityComboBox.TabIndex = 68;
            this.GPU3DShaderComplexityComboBox.Text = "1";
            // 
            // GPU3DRefreshRateIntTextBox
            // 
            this.GPU3DRefreshRateIntTextBox.BackColor = System.Drawing.Color.White;
            this.GPU3DRefreshRateIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPU3DRefreshRateIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "GPU3DRefreshRate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DRefreshRateIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "GPU3DRefreshRate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DRefreshRateIntTextBox.DefaultValue = 60;
            this.GPU3DRefreshRateIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DRefreshRateIntTextBox.HelpText = null;
            this.GPU3DRefreshRateIntTextBox.IsEnabledAndEditStr = true;
            this.GPU3DRefreshRateIntTextBox.Location = new System.Drawing.Point(250, 110);
            this.GPU3DRefreshRateIntTextBox.MaxValue = 200;
            this.GPU3DRefreshRateIntTextBox.MinValue = 0;
            this.GPU3DRefreshRateIntTextBox.Name = "GPU3DRefreshRateIntTextBox";
            this.GPU3DRefreshRateIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.GPU3DRefreshRate;
            this.GPU3DRefreshRateIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.GPU3DRefreshRateIntTextBox.TabIndex = 61;
            // 
            // Gu3dShaderComplexityLbl
            // 
            this.Gu3dShaderComplexityLbl.BackColor = System.Drawing.Color.Transparent;
            this.Gu3dShaderComplexityLbl.DoTranslate = true;
            this.Gu3dShaderComplexityLbl.DrawBottomBorder = false;
            this.Gu3dShaderComplexityLbl.DrawLeftBorder = false;
            this.Gu3dShaderComplexityLbl.DrawRightBorder = false;
            this.Gu3dShaderComplexityLbl.DrawTopBorder = false;
            this.Gu3dShaderComplexityLbl.HelpText = null;
            this.Gu3dShaderComplexityLbl.KeyText = "Shader Complexity :";
            this.Gu3dShaderComplexityLbl.Location = new System.Drawing.Point(5, 135);
            this.Gu3dShaderComplexityLbl.Name = "Gu3dShaderComplexityLbl";
            this.Gu3dShaderComplexityLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.Gu3dShaderComplexityLbl.LANDARABorderSize = 1;
            this.Gu3dShaderComplexityLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Gu3dShaderComplexityLbl.Size = new System.Drawing.Size(130, 20);
            this.Gu3dShaderComplexityLbl.TabIndex = 67;
            this.Gu3dShaderComplexityLbl.Text = "Shader Complexity :";
            this.Gu3dShaderComplexityLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GPU3DErrorCheckCheckBox
            // 
            this.GPU3DErrorCheckCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DErrorCheckCheckBox.Checked = global::LANDARA.Properties.Settings.Default.GPU3DErrorCheck;
            this.GPU3DErrorCheckCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LANDARA.Properties.Settings.Default, "GPU3DErrorCheck", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DErrorCheckCheckBox.DoTranslate = false;
            this.GPU3DErrorCheckCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GPU3DErrorCheckCheckBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DErrorCheckCheckBox.HelpText = null;
            this.GPU3DErrorCheckCheckBox.KeyText = "";
            this.GPU3DErrorCheckCheckBox.Location = new System.Drawing.Point(140, 187);
            this.GPU3DErrorCheckCheckBox.Name = "GPU3DErrorCheckCheckBox";
            this.GPU3DErrorCheckCheckBox.Size = new System.Drawing.Size(17, 20);
            this.GPU3DErrorCheckCheckBox.TabIndex = 64;
            this.GPU3DErrorCheckCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DErrorCheckCheckBox.UseVisualStyleBackColor = false;
            // 
            // GPU3DFullScreenCheckBox
            // 
            this.GPU3DFullScreenCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DFullScreenCheckBox.Checked = global::LANDARA.Properties.Settings.Default.GPU3DFullscreen;
            this.GPU3DFullScreenCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LANDARA.Properties.Settings.Default, "GPU3DFullscreen", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DFullScreenCheckBox.DoTranslate = false;
            this.GPU3DFullScreenCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GPU3DFullScreenCheckBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DFullScreenCheckBox.HelpText = null;
            this.GPU3DFullScreenCheckBox.KeyText = "";
            this.GPU3DFullScreenCheckBox.Location = new System.Drawing.Point(140, 162);
            this.GPU3DFullScreenCheckBox.Name = "GPU3DFullScreenCheckBox";
            this.GPU3DFullScreenCheckBox.Size = new System.Drawing.Size(17, 20);
            this.GPU3DFullScreenCheckBox.TabIndex = 63;
            this.GPU3DFullScreenCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DFullScreenCheckBox.UseVisualStyleBackColor = false;
            // 
            // GPU3DAtLbl
            // 
            this.GPU3DAtLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DAtLbl.DoTranslate = true;
            this.GPU3DAtLbl.DrawBottomBorder = false;
            this.GPU3DAtLbl.DrawLeftBorder = false;
            this.GPU3DAtLbl.DrawRightBorder = false;
            this.GPU3DAtLbl.DrawTopBorder = false;
            this.GPU3DAtLbl.HelpText = null;
            this.GPU3DAtLbl.KeyText = "@";
            this.GPU3DAtLbl.Location = new System.Drawing.Point(235, 110);
            this.GPU3DAtLbl.Name = "GPU3DAtLbl";
            this.GPU3DAtLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DAtLbl.LANDARABorderSize = 1;
            this.GPU3DAtLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DAtLbl.Size = new System.Drawing.Size(15, 20);
            this.GPU3DAtLbl.TabIndex = 60;
            this.GPU3DAtLbl.Text = "@";
            this.GPU3DAtLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GPU3DXLbl
            // 
            this.GPU3DXLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DXLbl.DoTranslate = true;
            this.GPU3DXLbl.DrawBottomBorder = false;
            this.GPU3DXLbl.DrawLeftBorder = false;
            this.GPU3DXLbl.DrawRightBorder = false;
            this.GPU3DXLbl.DrawTopBorder = false;
            this.GPU3DXLbl.HelpText = null;
            this.GPU3DXLbl.KeyText = "x";
            this.GPU3DXLbl.Location = new System.Drawing.Point(180, 110);
            this.GPU3DXLbl.Name = "GPU3DXLbl";
            this.GPU3DXLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DXLbl.LANDARABorderSize = 1;
            this.GPU3DXLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DXLbl.Size = new System.Drawing.Size(15, 20);
            this.GPU3DXLbl.TabIndex = 59;
            this.GPU3DXLbl.Text = "x";
            this.GPU3DXLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GPU3DResYIntTextBox
            // 
            this.GPU3DResYIntTextBox.BackColor = System.Drawing.Color.White;
            this.GPU3DResYIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GPU3DResYIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "GPU3DResY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DResYIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "GPU3DResY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GPU3DResYIntTextBox.DefaultValue = 768;
            this.GPU3DResYIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.GPU3DResYIntTextBox.HelpText = null;
            this.GPU3DResYIntTextBox.IsEnabledAndEditStr = true;
            this.GPU3DResYIntTextBox.Location = new System.Drawing.Point(195, 110);
            this.GPU3DResYIntTextBox.MaxValue = 10000;
            this.GPU3DResYIntTextBox.MinValue = 0;
            this.GPU3DResYIntTextBox.Name = "GPU3DResYIntTextBox";
            this.GPU3DResYIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.GPU3DResY;
            this.GPU3DResYIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.GPU3DResYIntTextBox.TabIndex = 58;
            // 
            // GPU3DHLbl
            // 
            this.GPU3DHLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DHLbl.DoTranslate = true;
            this.GPU3DHLbl.DrawBottomBorder = false;
            this.GPU3DHLbl.DrawLeftBorder = false;
            this.GPU3DHLbl.DrawRightBorder = false;
            this.GPU3DHLbl.DrawTopBorder = false;
            this.GPU3DHLbl.HelpText = null;
            this.GPU3DHLbl.KeyText = "h";
            this.GPU3DHLbl.Location = new System.Drawing.Point(180, 35);
            this.GPU3DHLbl.Name = "GPU3DHLbl";
            this.GPU3DHLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DHLbl.LANDARABorderSize = 1;
            this.GPU3DHLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DHLbl.Size = new System.Drawing.Size(35, 20);
            this.GPU3DHLbl.TabIndex = 52;
            this.GPU3DHLbl.Text = "h";
            this.GPU3DHLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GPU3DResLbl
            // 
            this.GPU3DResLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DResLbl.DoTranslate = true;
            this.GPU3DResLbl.DrawBottomBorder = false;
            this.GPU3DResLbl.DrawLeftBorder = false;
            this.GPU3DResLbl.DrawRightBorder = false;
            this.GPU3DResLbl.DrawTopBorder = false;
            this.GPU3DResLbl.HelpText = null;
            this.GPU3DResLbl.KeyText = "Resolution :";
            this.GPU3DResLbl.Location = new System.Drawing.Point(5, 110);
            this.GPU3DResLbl.Name = "GPU3DResLbl";
            this.GPU3DResLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DResLbl.LANDARABorderSize = 1;
            this.GPU3DResLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DResLbl.Size = new System.Drawing.Size(130, 20);
            this.GPU3DResLbl.TabIndex = 56;
            this.GPU3DResLbl.Text = "Resolution :";
            this.GPU3DResLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GPU3DDurLbl
            // 
            this.GPU3DDurLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DDurLbl.DoTranslate = true;
            this.GPU3DDurLbl.DrawBottomBorder = false;
            this.GPU3DDurLbl.DrawLeftBorder = false;
            this.GPU3DDurLbl.DrawRightBorder = false;
            this.GPU3DDurLbl.DrawTopBorder = false;
            this.GPU3DDurLbl.HelpText = null;
            this.GPU3DDurLbl.KeyText = "Duration :";
            this.GPU3DDurLbl.Location = new System.Drawing.Point(5, 35);
            this.GPU3DDurLbl.Name = "GPU3DDurLbl";
            this.GPU3DDurLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DDurLbl.LANDARABorderSize = 1;
            this.GPU3DDurLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DDurLbl.Size = new System.Drawing.Size(130, 20);
            this.GPU3DDurLbl.TabIndex = 51;
            this.GPU3DDurLbl.Text = "Duration :";
            this.GPU3DDurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GPU3DTestTypeLbl
            // 
            this.GPU3DTestTypeLbl.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DTestTypeLbl.DoTranslate = true;
            this.GPU3DTestTypeLbl.DrawBottomBorder = false;
            this.GPU3DTestTypeLbl.DrawLeftBorder = false;
            this.GPU3DTestTypeLbl.DrawRightBorder = false;
            this.GPU3DTestTypeLbl.DrawTopBorder = false;
            this.GPU3DTestTypeLbl.HelpText = null;
            this.GPU3DTestTypeLbl.KeyText = "Test Type :";
            this.GPU3DTestTypeLbl.Location = new System.Drawing.Point(5, 10);
            this.GPU3DTestTypeLbl.Name = "GPU3DTestTypeLbl";
            this.GPU3DTestTypeLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DTestTypeLbl.LANDARABorderSize = 1;
            this.GPU3DTestTypeLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPU3DTestTypeLbl.Size = new System.Drawing.Size(130, 20);
            this.GPU3DTestTypeLbl.TabIndex = 48;
            this.GPU3DTestTypeLbl.Text = "Test Type :";
            this.GPU3DTestTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GPU3DCustomRadioBtn
            // 
            this.GPU3DCustomRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DCustomRadioBtn.DoTranslate = false;
            this.GPU3DCustomRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GPU3DCustomRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.GPU3DCustomRadioBtn.HelpText = null;
            this.GPU3DCustomRadioBtn.KeyText = "";
            this.GPU3DCustomRadioBtn.Location = new System.Drawing.Point(230, 14);
            this.GPU3DCustomRadioBtn.Name = "GPU3DCustomRadioBtn";
            this.GPU3DCustomRadioBtn.Size = new System.Drawing.Size(15, 15);
            this.GPU3DCustomRadioBtn.TabIndex = 50;
            this.GPU3DCustomRadioBtn.TextColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DCustomRadioBtn.UseVisualStyleBackColor = false;
            // 
            // GPU3DInfiniteRadioBtn
            // 
            this.GPU3DInfiniteRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.GPU3DInfiniteRadioBtn.Checked = true;
            this.GPU3DInfiniteRadioBtn.DoTranslate = false;
            this.GPU3DInfiniteRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GPU3DInfiniteRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.GPU3DInfiniteRadioBtn.HelpText = null;
            this.GPU3DInfiniteRadioBtn.KeyText = "";
            this.GPU3DInfiniteRadioBtn.Location = new System.Drawing.Point(140, 14);
            this.GPU3DInfiniteRadioBtn.Name = "GPU3DInfiniteRadioBtn";
            this.GPU3DInfiniteRadioBtn.Size = new System.Drawing.Size(15, 15);
            this.GPU3DInfiniteRadioBtn.TabIndex = 49;
            this.GPU3DInfiniteRadioBtn.TabStop = true;
            this.GPU3DInfiniteRadioBtn.TextColor = System.Drawing.Color.PapayaWhip;
            this.GPU3DInfiniteRadioBtn.UseVisualStyleBackColor = false;
            this.GPU3DInfiniteRadioBtn.CheckedChanged += new System.EventHandler(this.GPU3DInfiniteRadioBtn_CheckedChanged);
            // 
            // PowerSupplyPanel
            // 
            this.PowerSupplyPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PowerSupplyPanel.BackgroundImage")));
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyVirtualAsPhysicalLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupply64BitsLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyFullscreenLabel);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyAutomaticLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyInfiniteLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyLastIdleLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyEndIdlePeriodIntTextBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyFirstIdleLabel);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyStartIdlePeriodIntTextBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyIdlePeriodsLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyVirtualAsPhysicalCheckBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupply64BitCheckBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyFulScreenCheckBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyHzLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyRefreshRateIntTextBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyAtLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyXLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyResYIntTextBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyResXIntTextBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyResolutionLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyMinIntTextBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyHourIntTextBox);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyMinLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyHLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyDurLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyTestTypeLbl);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyCustomRadioBtn);
            this.PowerSupplyPanel.Controls.Add(this.PowerSupplyInfiniteRadioBtn);
            this.PowerSupplyPanel.Location = new System.Drawing.Point(0, 0);
            this.PowerSupplyPanel.Name = "PowerSupplyPanel";
            this.PowerSupplyPanel.Size = new System.Drawing.Size(0, 0);
            this.PowerSupplyPanel.Text = "POWER SUPPLY";
            this.PowerSupplyPanel.OnBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OnBtnClick);
            this.PowerSupplyPanel.OffBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OffBtnClick);
            this.PowerSupplyPanel.OptionBtnClick += new LANDARA.DesignControls.OnBtnClickEventHandler(this.TestPanel_OptionBtnClick);
            // 
            // PowerSupplyVirtualAsPhysicalLbl
            // 
            this.PowerSupplyVirtualAsPhysicalLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyVirtualAsPhysicalLbl.DoTranslate = true;
            this.PowerSupplyVirtualAsPhysicalLbl.DrawBottomBorder = false;
            this.PowerSupplyVirtualAsPhysicalLbl.DrawLeftBorder = false;
            this.PowerSupplyVirtualAsPhysicalLbl.DrawRightBorder = false;
            this.PowerSupplyVirtualAsPhysicalLbl.DrawTopBorder = false;
            this.PowerSupplyVirtualAsPhysicalLbl.HelpText = null;
            this.PowerSupplyVirtualAsPhysicalLbl.KeyText = "Use all Logical Cores";
            this.PowerSupplyVirtualAsPhysicalLbl.Location = new System.Drawing.Point(155, 185);
            this.PowerSupplyVirtualAsPhysicalLbl.Name = "PowerSupplyVirtualAsPhysicalLbl";
            this.PowerSupplyVirtualAsPhysicalLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyVirtualAsPhysicalLbl.LANDARABorderSize = 1;
            this.PowerSupplyVirtualAsPhysicalLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyVirtualAsPhysicalLbl.Size = new System.Drawing.Size(155, 20);
            this.PowerSupplyVirtualAsPhysicalLbl.TabIndex = 93;
            this.PowerSupplyVirtualAsPhysicalLbl.Text = "Use all Logical Cores";
            this.PowerSupplyVirtualAsPhysicalLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupply64BitsLbl
            // 
            this.PowerSupply64BitsLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupply64BitsLbl.DoTranslate = true;
            this.PowerSupply64BitsLbl.DrawBottomBorder = false;
            this.PowerSupply64BitsLbl.DrawLeftBorder = false;
            this.PowerSupply64BitsLbl.DrawRightBorder = false;
            this.PowerSupply64BitsLbl.DrawTopBorder = false;
            this.PowerSupply64BitsLbl.HelpText = null;
            this.PowerSupply64BitsLbl.KeyText = "64 Bits Linpack";
            this.PowerSupply64BitsLbl.Location = new System.Drawing.Point(155, 160);
            this.PowerSupply64BitsLbl.Name = "PowerSupply64BitsLbl";
            this.PowerSupply64BitsLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupply64BitsLbl.LANDARABorderSize = 1;
            this.PowerSupply64BitsLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupply64BitsLbl.Size = new System.Drawing.Size(155, 20);
            this.PowerSupply64BitsLbl.TabIndex = 92;
            this.PowerSupply64BitsLbl.Text = "64 Bits Linpack";
            this.PowerSupply64BitsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyFullscreenLabel
            // 
            this.PowerSupplyFullscreenLabel.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyFullscreenLabel.DoTranslate = true;
            this.PowerSupplyFullscreenLabel.DrawBottomBorder = false;
            this.PowerSupplyFullscreenLabel.DrawLeftBorder = false;
            this.PowerSupplyFullscreenLabel.DrawRightBorder = false;
            this.PowerSupplyFullscreenLabel.DrawTopBorder = false;
            this.PowerSupplyFullscreenLabel.HelpText = null;
            this.PowerSupplyFullscreenLabel.KeyText = "FullScreen";
            this.PowerSupplyFullscreenLabel.Location = new System.Drawing.Point(155, 135);
            this.PowerSupplyFullscreenLabel.Name = "PowerSupplyFullscreenLabel";
            this.PowerSupplyFullscreenLabel.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyFullscreenLabel.LANDARABorderSize = 1;
            this.PowerSupplyFullscreenLabel.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyFullscreenLabel.Size = new System.Drawing.Size(155, 20);
            this.PowerSupplyFullscreenLabel.TabIndex = 91;
            this.PowerSupplyFullscreenLabel.Text = "FullScreen";
            this.PowerSupplyFullscreenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyAutomaticLbl
            // 
            this.PowerSupplyAutomaticLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyAutomaticLbl.DoTranslate = true;
            this.PowerSupplyAutomaticLbl.DrawBottomBorder = false;
            this.PowerSupplyAutomaticLbl.DrawLeftBorder = false;
            this.PowerSupplyAutomaticLbl.DrawRightBorder = false;
            this.PowerSupplyAutomaticLbl.DrawTopBorder = false;
            this.PowerSupplyAutomaticLbl.HelpText = null;
            this.PowerSupplyAutomaticLbl.KeyText = "Automatic";
            this.PowerSupplyAutomaticLbl.Location = new System.Drawing.Point(245, 10);
            this.PowerSupplyAutomaticLbl.Name = "PowerSupplyAutomaticLbl";
            this.PowerSupplyAutomaticLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyAutomaticLbl.LANDARABorderSize = 1;
            this.PowerSupplyAutomaticLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyAutomaticLbl.Size = new System.Drawing.Size(75, 20);
            this.PowerSupplyAutomaticLbl.TabIndex = 90;
            this.PowerSupplyAutomaticLbl.Text = "Automatic";
            this.PowerSupplyAutomaticLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyInfiniteLbl
            // 
            this.PowerSupplyInfiniteLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyInfiniteLbl.DoTranslate = true;
            this.PowerSupplyInfiniteLbl.DrawBottomBorder = false;
            this.PowerSupplyInfiniteLbl.DrawLeftBorder = false;
            this.PowerSupplyInfiniteLbl.DrawRightBorder = false;
            this.PowerSupplyInfiniteLbl.DrawTopBorder = false;
            this.PowerSupplyInfiniteLbl.HelpText = null;
            this.PowerSupplyInfiniteLbl.KeyText = "Infinite";
            this.PowerSupplyInfiniteLbl.Location = new System.Drawing.Point(155, 10);
            this.PowerSupplyInfiniteLbl.Name = "PowerSupplyInfiniteLbl";
            this.PowerSupplyInfiniteLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyInfiniteLbl.LANDARABorderSize = 1;
            this.PowerSupplyInfiniteLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyInfiniteLbl.Size = new System.Drawing.Size(75, 20);
            this.PowerSupplyInfiniteLbl.TabIndex = 89;
            this.PowerSupplyInfiniteLbl.Text = "Infinite";
            this.PowerSupplyInfiniteLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyLastIdleLbl
            // 
            this.PowerSupplyLastIdleLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyLastIdleLbl.DoTranslate = true;
            this.PowerSupplyLastIdleLbl.DrawBottomBorder = false;
            this.PowerSupplyLastIdleLbl.DrawLeftBorder = false;
            this.PowerSupplyLastIdleLbl.DrawRightBorder = false;
            this.PowerSupplyLastIdleLbl.DrawTopBorder = false;
            this.PowerSupplyLastIdleLbl.HelpText = null;
            this.PowerSupplyLastIdleLbl.KeyText = "min at the end";
            this.PowerSupplyLastIdleLbl.Location = new System.Drawing.Point(180, 85);
            this.PowerSupplyLastIdleLbl.Name = "PowerSupplyLastIdleLbl";
            this.PowerSupplyLastIdleLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyLastIdleLbl.LANDARABorderSize = 1;
            this.PowerSupplyLastIdleLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyLastIdleLbl.Size = new System.Drawing.Size(130, 20);
            this.PowerSupplyLastIdleLbl.TabIndex = 88;
            this.PowerSupplyLastIdleLbl.Text = "min at the end";
            this.PowerSupplyLastIdleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyEndIdlePeriodIntTextBox
            // 
            this.PowerSupplyEndIdlePeriodIntTextBox.BackColor = System.Drawing.Color.White;
            this.PowerSupplyEndIdlePeriodIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PowerSupplyEndIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "PowerSupplyLastIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyEndIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "PowerSupplyLastIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyEndIdlePeriodIntTextBox.DefaultValue = 5;
            this.PowerSupplyEndIdlePeriodIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyEndIdlePeriodIntTextBox.HelpText = null;
            this.PowerSupplyEndIdlePeriodIntTextBox.IsEnabledAndEditStr = true;
            this.PowerSupplyEndIdlePeriodIntTextBox.Location = new System.Drawing.Point(140, 85);
            this.PowerSupplyEndIdlePeriodIntTextBox.MaxValue = 10;
            this.PowerSupplyEndIdlePeriodIntTextBox.MinValue = 0;
            this.PowerSupplyEndIdlePeriodIntTextBox.Name = "PowerSupplyEndIdlePeriodIntTextBox";
            this.PowerSupplyEndIdlePeriodIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.PowerSupplyLastIdle;
            this.PowerSupplyEndIdlePeriodIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.PowerSupplyEndIdlePeriodIntTextBox.TabIndex = 87;
            // 
            // PowerSupplyFirstIdleLabel
            // 
            this.PowerSupplyFirstIdleLabel.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyFirstIdleLabel.DoTranslate = true;
            this.PowerSupplyFirstIdleLabel.DrawBottomBorder = false;
            this.PowerSupplyFirstIdleLabel.DrawLeftBorder = false;
            this.PowerSupplyFirstIdleLabel.DrawRightBorder = false;
            this.PowerSupplyFirstIdleLabel.DrawTopBorder = false;
            this.PowerSupplyFirstIdleLabel.HelpText = null;
            this.PowerSupplyFirstIdleLabel.KeyText = "min at the beginning";
            this.PowerSupplyFirstIdleLabel.Location = new System.Drawing.Point(180, 60);
            this.PowerSupplyFirstIdleLabel.Name = "PowerSupplyFirstIdleLabel";
            this.PowerSupplyFirstIdleLabel.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyFirstIdleLabel.LANDARABorderSize = 1;
            this.PowerSupplyFirstIdleLabel.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyFirstIdleLabel.Size = new System.Drawing.Size(130, 20);
            this.PowerSupplyFirstIdleLabel.TabIndex = 86;
            this.PowerSupplyFirstIdleLabel.Text = "min at the beginning";
            this.PowerSupplyFirstIdleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyStartIdlePeriodIntTextBox
            // 
            this.PowerSupplyStartIdlePeriodIntTextBox.BackColor = System.Drawing.Color.White;
            this.PowerSupplyStartIdlePeriodIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PowerSupplyStartIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "PowerSupplyFirstIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyStartIdlePeriodIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "PowerSupplyFirstIdle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyStartIdlePeriodIntTextBox.DefaultValue = 1;
            this.PowerSupplyStartIdlePeriodIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyStartIdlePeriodIntTextBox.HelpText = null;
            this.PowerSupplyStartIdlePeriodIntTextBox.IsEnabledAndEditStr = true;
            this.PowerSupplyStartIdlePeriodIntTextBox.Location = new System.Drawing.Point(140, 60);
            this.PowerSupplyStartIdlePeriodIntTextBox.MaxValue = 10;
            this.PowerSupplyStartIdlePeriodIntTextBox.MinValue = 0;
            this.PowerSupplyStartIdlePeriodIntTextBox.Name = "PowerSupplyStartIdlePeriodIntTextBox";
            this.PowerSupplyStartIdlePeriodIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.PowerSupplyFirstIdle;
            this.PowerSupplyStartIdlePeriodIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.PowerSupplyStartIdlePeriodIntTextBox.TabIndex = 85;
            // 
            // PowerSupplyIdlePeriodsLbl
            // 
            this.PowerSupplyIdlePeriodsLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyIdlePeriodsLbl.DoTranslate = true;
            this.PowerSupplyIdlePeriodsLbl.DrawBottomBorder = false;
            this.PowerSupplyIdlePeriodsLbl.DrawLeftBorder = false;
            this.PowerSupplyIdlePeriodsLbl.DrawRightBorder = false;
            this.PowerSupplyIdlePeriodsLbl.DrawTopBorder = false;
            this.PowerSupplyIdlePeriodsLbl.HelpText = null;
            this.PowerSupplyIdlePeriodsLbl.KeyText = "Idle Periods :";
            this.PowerSupplyIdlePeriodsLbl.Location = new System.Drawing.Point(5, 60);
            this.PowerSupplyIdlePeriodsLbl.Name = "PowerSupplyIdlePeriodsLbl";
            this.PowerSupplyIdlePeriodsLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyIdlePeriodsLbl.LANDARABorderSize = 1;
            this.PowerSupplyIdlePeriodsLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyIdlePeriodsLbl.Size = new System.Drawing.Size(130, 20);
            this.PowerSupplyIdlePeriodsLbl.TabIndex = 84;
            this.PowerSupplyIdlePeriodsLbl.Text = "Idle Periods :";
            this.PowerSupplyIdlePeriodsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PowerSupplyVirtualAsPhysicalCheckBox
            // 
            this.PowerSupplyVirtualAsPhysicalCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyVirtualAsPhysicalCheckBox.Checked = global::LANDARA.Properties.Settings.Default.PowerSupplyVirtualAsPhysical;
            this.PowerSupplyVirtualAsPhysicalCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LANDARA.Properties.Settings.Default, "PowerSupplyVirtualAsPhysical", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyVirtualAsPhysicalCheckBox.DoTranslate = false;
            this.PowerSupplyVirtualAsPhysicalCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PowerSupplyVirtualAsPhysicalCheckBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyVirtualAsPhysicalCheckBox.HelpText = null;
            this.PowerSupplyVirtualAsPhysicalCheckBox.KeyText = "";
            this.PowerSupplyVirtualAsPhysicalCheckBox.Location = new System.Drawing.Point(140, 187);
            this.PowerSupplyVirtualAsPhysicalCheckBox.Name = "PowerSupplyVirtualAsPhysicalCheckBox";
            this.PowerSupplyVirtualAsPhysicalCheckBox.Size = new System.Drawing.Size(17, 17);
            this.PowerSupplyVirtualAsPhysicalCheckBox.TabIndex = 83;
            this.PowerSupplyVirtualAsPhysicalCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyVirtualAsPhysicalCheckBox.UseVisualStyleBackColor = false;
            // 
            // PowerSupply64BitCheckBox
            // 
            this.PowerSupply64BitCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupply64BitCheckBox.Checked = global::LANDARA.Properties.Settings.Default.PowerSupply64Bits;
            this.PowerSupply64BitCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PowerSupply64BitCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LANDARA.Properties.Settings.Default, "PowerSupply64Bits", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupply64BitCheckBox.DoTranslate = false;
            this.PowerSupply64BitCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PowerSupply64BitCheckBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupply64BitCheckBox.HelpText = null;
            this.PowerSupply64BitCheckBox.KeyText = "";
            this.PowerSupply64BitCheckBox.Location = new System.Drawing.Point(140, 162);
            this.PowerSupply64BitCheckBox.Name = "PowerSupply64BitCheckBox";
            this.PowerSupply64BitCheckBox.Size = new System.Drawing.Size(17, 17);
            this.PowerSupply64BitCheckBox.TabIndex = 82;
            this.PowerSupply64BitCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupply64BitCheckBox.UseVisualStyleBackColor = false;
            // 
            // PowerSupplyFulScreenCheckBox
            // 
            this.PowerSupplyFulScreenCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyFulScreenCheckBox.Checked = global::LANDARA.Properties.Settings.Default.PowerSupplyFullscreen;
            this.PowerSupplyFulScreenCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LANDARA.Properties.Settings.Default, "PowerSupplyFullscreen", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyFulScreenCheckBox.DoTranslate = false;
            this.PowerSupplyFulScreenCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PowerSupplyFulScreenCheckBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyFulScreenCheckBox.HelpText = "Run the test in Fullscreen mode";
            this.PowerSupplyFulScreenCheckBox.KeyText = "";
            this.PowerSupplyFulScreenCheckBox.Location = new System.Drawing.Point(140, 137);
            this.PowerSupplyFulScreenCheckBox.Name = "PowerSupplyFulScreenCheckBox";
            this.PowerSupplyFulScreenCheckBox.Size = new System.Drawing.Size(17, 20);
            this.PowerSupplyFulScreenCheckBox.TabIndex = 80;
            this.PowerSupplyFulScreenCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyFulScreenCheckBox.UseVisualStyleBackColor = false;
            // 
            // PowerSupplyHzLbl
            // 
            this.PowerSupplyHzLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyHzLbl.DoTranslate = true;
            this.PowerSupplyHzLbl.DrawBottomBorder = false;
            this.PowerSupplyHzLbl.DrawLeftBorder = false;
            this.PowerSupplyHzLbl.DrawRightBorder = false;
            this.PowerSupplyHzLbl.DrawTopBorder = false;
            this.PowerSupplyHzLbl.HelpText = null;
            this.PowerSupplyHzLbl.KeyText = "Hz";
            this.PowerSupplyHzLbl.Location = new System.Drawing.Point(290, 110);
            this.PowerSupplyHzLbl.Name = "PowerSupplyHzLbl";
            this.PowerSupplyHzLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyHzLbl.LANDARABorderSize = 1;
            this.PowerSupplyHzLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyHzLbl.Size = new System.Drawing.Size(30, 20);
            this.PowerSupplyHzLbl.TabIndex = 79;
            this.PowerSupplyHzLbl.Text = "Hz";
            this.PowerSupplyHzLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyRefreshRateIntTextBox
            // 
            this.PowerSupplyRefreshRateIntTextBox.BackColor = System.Drawing.Color.White;
            this.PowerSupplyRefreshRateIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PowerSupplyRefreshRateIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "PowerSupplyRefreshRate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyRefreshRateIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "PowerSupplyRefreshRate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyRefreshRateIntTextBox.DefaultValue = 60;
            this.PowerSupplyRefreshRateIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyRefreshRateIntTextBox.HelpText = null;
            this.PowerSupplyRefreshRateIntTextBox.IsEnabledAndEditStr = true;
            this.PowerSupplyRefreshRateIntTextBox.Location = new System.Drawing.Point(250, 110);
            this.PowerSupplyRefreshRateIntTextBox.MaxValue = 200;
            this.PowerSupplyRefreshRateIntTextBox.MinValue = 0;
            this.PowerSupplyRefreshRateIntTextBox.Name = "PowerSupplyRefreshRateIntTextBox";
            this.PowerSupplyRefreshRateIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.PowerSupplyRefreshRate;
            this.PowerSupplyRefreshRateIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.PowerSupplyRefreshRateIntTextBox.TabIndex = 78;
            // 
            // PowerSupplyAtLbl
            // 
            this.PowerSupplyAtLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyAtLbl.DoTranslate = true;
            this.PowerSupplyAtLbl.DrawBottomBorder = false;
            this.PowerSupplyAtLbl.DrawLeftBorder = false;
            this.PowerSupplyAtLbl.DrawRightBorder = false;
            this.PowerSupplyAtLbl.DrawTopBorder = false;
            this.PowerSupplyAtLbl.HelpText = null;
            this.PowerSupplyAtLbl.KeyText = "@";
            this.PowerSupplyAtLbl.Location = new System.Drawing.Point(235, 110);
            this.PowerSupplyAtLbl.Name = "PowerSupplyAtLbl";
            this.PowerSupplyAtLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyAtLbl.LANDARABorderSize = 1;
            this.PowerSupplyAtLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyAtLbl.Size = new System.Drawing.Size(15, 20);
            this.PowerSupplyAtLbl.TabIndex = 77;
            this.PowerSupplyAtLbl.Text = "@";
            this.PowerSupplyAtLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PowerSupplyXLbl
            // 
            this.PowerSupplyXLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyXLbl.DoTranslate = true;
            this.PowerSupplyXLbl.DrawBottomBorder = false;
            this.PowerSupplyXLbl.DrawLeftBorder = false;
            this.PowerSupplyXLbl.DrawRightBorder = false;
            this.PowerSupplyXLbl.DrawTopBorder = false;
            this.PowerSupplyXLbl.HelpText = null;
            this.PowerSupplyXLbl.KeyText = "x";
            this.PowerSupplyXLbl.Location = new System.Drawing.Point(180, 110);
            this.PowerSupplyXLbl.Name = "PowerSupplyXLbl";
            this.PowerSupplyXLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyXLbl.LANDARABorderSize = 1;
            this.PowerSupplyXLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyXLbl.Size = new System.Drawing.Size(15, 20);
            this.PowerSupplyXLbl.TabIndex = 76;
            this.PowerSupplyXLbl.Text = "x";
            this.PowerSupplyXLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PowerSupplyResYIntTextBox
            // 
            this.PowerSupplyResYIntTextBox.BackColor = System.Drawing.Color.White;
            this.PowerSupplyResYIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PowerSupplyResYIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "PowerSupplyResY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyResYIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "PowerSupplyResY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyResYIntTextBox.DefaultValue = 768;
            this.PowerSupplyResYIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyResYIntTextBox.HelpText = null;
            this.PowerSupplyResYIntTextBox.IsEnabledAndEditStr = true;
            this.PowerSupplyResYIntTextBox.Location = new System.Drawing.Point(195, 110);
            this.PowerSupplyResYIntTextBox.MaxValue = 10000;
            this.PowerSupplyResYIntTextBox.MinValue = 0;
            this.PowerSupplyResYIntTextBox.Name = "PowerSupplyResYIntTextBox";
            this.PowerSupplyResYIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.PowerSupplyResY;
            this.PowerSupplyResYIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.PowerSupplyResYIntTextBox.TabIndex = 75;
            // 
            // PowerSupplyResXIntTextBox
            // 
            this.PowerSupplyResXIntTextBox.BackColor = System.Drawing.Color.White;
            this.PowerSupplyResXIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PowerSupplyResXIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "PowerSupplyResX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyResXIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "PowerSupplyResX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyResXIntTextBox.DefaultValue = 1024;
            this.PowerSupplyResXIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyResXIntTextBox.HelpText = null;
            this.PowerSupplyResXIntTextBox.IsEnabledAndEditStr = true;
            this.PowerSupplyResXIntTextBox.Location = new System.Drawing.Point(140, 110);
            this.PowerSupplyResXIntTextBox.MaxValue = 10000;
            this.PowerSupplyResXIntTextBox.MinValue = 0;
            this.PowerSupplyResXIntTextBox.Name = "PowerSupplyResXIntTextBox";
            this.PowerSupplyResXIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.PowerSupplyResX;
            this.PowerSupplyResXIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.PowerSupplyResXIntTextBox.TabIndex = 74;
            // 
            // PowerSupplyResolutionLbl
            // 
            this.PowerSupplyResolutionLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyResolutionLbl.DoTranslate = true;
            this.PowerSupplyResolutionLbl.DrawBottomBorder = false;
            this.PowerSupplyResolutionLbl.DrawLeftBorder = false;
            this.PowerSupplyResolutionLbl.DrawRightBorder = false;
            this.PowerSupplyResolutionLbl.DrawTopBorder = false;
            this.PowerSupplyResolutionLbl.HelpText = null;
            this.PowerSupplyResolutionLbl.KeyText = "Resolution :";
            this.PowerSupplyResolutionLbl.Location = new System.Drawing.Point(5, 110);
            this.PowerSupplyResolutionLbl.Name = "PowerSupplyResolutionLbl";
            this.PowerSupplyResolutionLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyResolutionLbl.LANDARABorderSize = 1;
            this.PowerSupplyResolutionLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyResolutionLbl.Size = new System.Drawing.Size(130, 20);
            this.PowerSupplyResolutionLbl.TabIndex = 73;
            this.PowerSupplyResolutionLbl.Text = "Resolution :";
            this.PowerSupplyResolutionLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PowerSupplyMinIntTextBox
            // 
            this.PowerSupplyMinIntTextBox.BackColor = System.Drawing.Color.White;
            this.PowerSupplyMinIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PowerSupplyMinIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "PowerSupplyTestMinDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyMinIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "PowerSupplyTestMinDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyMinIntTextBox.DefaultValue = 0;
            this.PowerSupplyMinIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyMinIntTextBox.HelpText = null;
            this.PowerSupplyMinIntTextBox.IsEnabledAndEditStr = true;
            this.PowerSupplyMinIntTextBox.Location = new System.Drawing.Point(220, 35);
            this.PowerSupplyMinIntTextBox.MaxValue = 59;
            this.PowerSupplyMinIntTextBox.MinValue = 0;
            this.PowerSupplyMinIntTextBox.Name = "PowerSupplyMinIntTextBox";
            this.PowerSupplyMinIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.PowerSupplyTestMinDuration;
            this.PowerSupplyMinIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.PowerSupplyMinIntTextBox.TabIndex = 72;
            // 
            // PowerSupplyHourIntTextBox
            // 
            this.PowerSupplyHourIntTextBox.BackColor = System.Drawing.Color.White;
            this.PowerSupplyHourIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PowerSupplyHourIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LANDARA.Properties.Settings.Default, "PowerSupplyTestHourDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyHourIntTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ParsedValue", global::LANDARA.Properties.Settings.Default, "PowerSupplyTestHourDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PowerSupplyHourIntTextBox.DefaultValue = 1;
            this.PowerSupplyHourIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyHourIntTextBox.HelpText = null;
            this.PowerSupplyHourIntTextBox.IsEnabledAndEditStr = true;
            this.PowerSupplyHourIntTextBox.Location = new System.Drawing.Point(140, 35);
            this.PowerSupplyHourIntTextBox.MaxValue = 1000;
            this.PowerSupplyHourIntTextBox.MinValue = 0;
            this.PowerSupplyHourIntTextBox.Name = "PowerSupplyHourIntTextBox";
            this.PowerSupplyHourIntTextBox.ParsedValue = global::LANDARA.Properties.Settings.Default.PowerSupplyTestHourDuration;
            this.PowerSupplyHourIntTextBox.Size = new System.Drawing.Size(40, 20);
            this.PowerSupplyHourIntTextBox.TabIndex = 71;
            // 
            // PowerSupplyMinLbl
            // 
            this.PowerSupplyMinLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyMinLbl.DoTranslate = true;
            this.PowerSupplyMinLbl.DrawBottomBorder = false;
            this.PowerSupplyMinLbl.DrawLeftBorder = false;
            this.PowerSupplyMinLbl.DrawRightBorder = false;
            this.PowerSupplyMinLbl.DrawTopBorder = false;
            this.PowerSupplyMinLbl.HelpText = null;
            this.PowerSupplyMinLbl.KeyText = "min";
            this.PowerSupplyMinLbl.Location = new System.Drawing.Point(260, 35);
            this.PowerSupplyMinLbl.Name = "PowerSupplyMinLbl";
            this.PowerSupplyMinLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyMinLbl.LANDARABorderSize = 1;
            this.PowerSupplyMinLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyMinLbl.Size = new System.Drawing.Size(35, 20);
            this.PowerSupplyMinLbl.TabIndex = 70;
            this.PowerSupplyMinLbl.Text = "min";
            this.PowerSupplyMinLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyHLbl
            // 
            this.PowerSupplyHLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyHLbl.DoTranslate = true;
            this.PowerSupplyHLbl.DrawBottomBorder = false;
            this.PowerSupplyHLbl.DrawLeftBorder = false;
            this.PowerSupplyHLbl.DrawRightBorder = false;
            this.PowerSupplyHLbl.DrawTopBorder = false;
            this.PowerSupplyHLbl.HelpText = null;
            this.PowerSupplyHLbl.KeyText = "h";
            this.PowerSupplyHLbl.Location = new System.Drawing.Point(180, 35);
            this.PowerSupplyHLbl.Name = "PowerSupplyHLbl";
            this.PowerSupplyHLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyHLbl.LANDARABorderSize = 1;
            this.PowerSupplyHLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyHLbl.Size = new System.Drawing.Size(35, 20);
            this.PowerSupplyHLbl.TabIndex = 69;
            this.PowerSupplyHLbl.Text = "h";
            this.PowerSupplyHLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PowerSupplyDurLbl
            // 
            this.PowerSupplyDurLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyDurLbl.DoTranslate = true;
            this.PowerSupplyDurLbl.DrawBottomBorder = false;
            this.PowerSupplyDurLbl.DrawLeftBorder = false;
            this.PowerSupplyDurLbl.DrawRightBorder = false;
            this.PowerSupplyDurLbl.DrawTopBorder = false;
            this.PowerSupplyDurLbl.HelpText = null;
            this.PowerSupplyDurLbl.KeyText = "Duration :";
            this.PowerSupplyDurLbl.Location = new System.Drawing.Point(5, 35);
            this.PowerSupplyDurLbl.Name = "PowerSupplyDurLbl";
            this.PowerSupplyDurLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyDurLbl.LANDARABorderSize = 1;
            this.PowerSupplyDurLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyDurLbl.Size = new System.Drawing.Size(130, 20);
            this.PowerSupplyDurLbl.TabIndex = 68;
            this.PowerSupplyDurLbl.Text = "Duration :";
            this.PowerSupplyDurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PowerSupplyTestTypeLbl
            // 
            this.PowerSupplyTestTypeLbl.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyTestTypeLbl.DoTranslate = true;
            this.PowerSupplyTestTypeLbl.DrawBottomBorder = false;
            this.PowerSupplyTestTypeLbl.DrawLeftBorder = false;
            this.PowerSupplyTestTypeLbl.DrawRightBorder = false;
            this.PowerSupplyTestTypeLbl.DrawTopBorder = false;
            this.PowerSupplyTestTypeLbl.HelpText = null;
            this.PowerSupplyTestTypeLbl.KeyText = "Test Type :";
            this.PowerSupplyTestTypeLbl.Location = new System.Drawing.Point(5, 10);
            this.PowerSupplyTestTypeLbl.Name = "PowerSupplyTestTypeLbl";
            this.PowerSupplyTestTypeLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyTestTypeLbl.LANDARABorderSize = 1;
            this.PowerSupplyTestTypeLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PowerSupplyTestTypeLbl.Size = new System.Drawing.Size(130, 20);
            this.PowerSupplyTestTypeLbl.TabIndex = 65;
            this.PowerSupplyTestTypeLbl.Text = "Test Type :";
            this.PowerSupplyTestTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PowerSupplyCustomRadioBtn
            // 
            this.PowerSupplyCustomRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyCustomRadioBtn.DoTranslate = false;
            this.PowerSupplyCustomRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PowerSupplyCustomRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyCustomRadioBtn.HelpText = "This test mode will run an automatic test, for a specified duration, and with Idle periods added at the beginning and at the end.";
            this.PowerSupplyCustomRadioBtn.KeyText = "";
            this.PowerSupplyCustomRadioBtn.Location = new System.Drawing.Point(230, 14);
            this.PowerSupplyCustomRadioBtn.Name = "PowerSupplyCustomRadioBtn";
            this.PowerSupplyCustomRadioBtn.Size = new System.Drawing.Size(15, 15);
            this.PowerSupplyCustomRadioBtn.TabIndex = 67;
            this.PowerSupplyCustomRadioBtn.TextColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyCustomRadioBtn.UseVisualStyleBackColor = false;
            // 
            // PowerSupplyInfiniteRadioBtn
            // 
            this.PowerSupplyInfiniteRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.PowerSupplyInfiniteRadioBtn.Checked = true;
            this.PowerSupplyInfiniteRadioBtn.DoTranslate = false;
            this.PowerSupplyInfiniteRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PowerSupplyInfiniteRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.PowerSupplyInfiniteRadioBtn.HelpText = "This test mode will only stop when an error is detected, or when you click OFF";
            this.PowerSupplyInfiniteRadioBtn.KeyText = "";
            this.PowerSupplyInfiniteRadioBtn.Location = new System.Drawing.Point(140, 14);
            this.PowerSupplyInfiniteRadioBtn.Name = "PowerSupplyInfiniteRadioBtn";
            this.PowerSupplyInfiniteRadioBtn.Size = new System.Drawing.Size(15, 15);
            this.PowerSupplyInfiniteRadioBtn.TabIndex = 66;
            this.PowerSupplyInfiniteRadioBtn.TabStop = true;
            this.PowerSupplyInfiniteRadioBtn.TextColor = System.Drawing.Color.PapayaWhip;
            this.PowerSupplyInfiniteRadioBtn.UseVisualStyleBackColor = false;
            this.PowerSupplyInfiniteRadioBtn.CheckedChanged += new System.EventHandler(this.PowerSupplyInfiniteRadioBtn_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(218, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(311, 10);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(87, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // TrayIcon
            // 
            this.TrayIcon.BalloonTipText = "LANDARA";
            this.TrayIcon.Text = "LANDARA";
            this.TrayIcon.Click += new System.EventHandler(this.TrayIcon_Click);
            // 
            // LeftLine
            // 
            this.LeftLine.BackColor = System.Drawing.Color.Black;
            this.LeftLine.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftLine.Location = new System.Drawing.Point(0, 0);
            this.LeftLine.Name = "LeftLine";
            this.LeftLine.Size = new System.Drawing.Size(2, 680);
            this.LeftLine.TabIndex = 26;
            this.LeftLine.Text = "label1";
            // 
            // BottomLine
            // 
            this.BottomLine.BackColor = System.Drawing.Color.Black;
            this.BottomLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomLine.Location = new System.Drawing.Point(2, 678);
            this.BottomLine.Name = "BottomLine";
            this.BottomLine.Size = new System.Drawing.Size(551, 2);
            this.BottomLine.TabIndex = 27;
            // 
            // RightLine
            // 
            this.RightLine.BackColor = System.Drawing.Color.Black;
            this.RightLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightLine.Location = new System.Drawing.Point(553, 0);
            this.RightLine.Name = "RightLine";
            this.RightLine.Size = new System.Drawing.Size(2, 680);
            this.RightLine.TabIndex = 28;
            // 
            // ZipBtn
            // 
            this.ZipBtn.ActiveImgName = "ZipBtnActive";
            this.ZipBtn.DisabledImgName = "";
            this.ZipBtn.DoTranslate = true;
            this.ZipBtn.DownImgName = "";
            this.ZipBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZipBtn.Location = new System.Drawing.Point(395, 7);
            this.ZipBtn.MouseOverImgName = "ZipBtnHot";
            this.ZipBtn.Name = "ZipBtn";
            this.ZipBtn.SelectedImgName = "";
            this.ZipBtn.Size = new System.Drawing.Size(25, 26);
            this.ZipBtn.TabIndex = 22;
            this.ZipBtn.Click += new System.EventHandler(this.EmailBtn_Click);
            // 
            // ScreenshotBtn
            // 
            this.ScreenshotBtn.ActiveImgName = "ScrShotBtnActive";
            this.ScreenshotBtn.DisabledImgName = "";
            this.ScreenshotBtn.DoTranslate = true;
            this.ScreenshotBtn.DownImgName = "";
            this.ScreenshotBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ScreenshotBtn.Location = new System.Drawing.Point(426, 7);
            this.ScreenshotBtn.MouseOverImgName = "ScrShotBtnHot";
            this.ScreenshotBtn.Name = "ScreenshotBtn";
            this.ScreenshotBtn.SelectedImgName = "";
            this.ScreenshotBtn.Size = new System.Drawing.Size(25, 26);
            this.ScreenshotBtn.TabIndex = 21;
            this.ScreenshotBtn.Click += new System.EventHandler(this.ScreenshotBtn_Click);
            // 
            // MoveBtn
            // 
            this.MoveBtn.ActiveImgName = "MoveBtnActive";
            this.MoveBtn.DisabledImgName = "";
            this.MoveBtn.DoTranslate = true;
            this.MoveBtn.DownImgName = "";
            this.MoveBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MoveBtn.Location = new System.Drawing.Point(457, 7);
            this.MoveBtn.MouseOverImgName = "MoveBtnHot";
            this.MoveBtn.Name = "MoveBtn";
            this.MoveBtn.SelectedImgName = "";
            this.MoveBtn.Size = new System.Drawing.Size(25, 26);
            this.MoveBtn.TabIndex = 20;
            this.MoveBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoveBtn_MouseDown);
            // 
            // TrayBtn
            // 
            this.TrayBtn.ActiveImgName = "TrayBtnActive";
            this.TrayBtn.DisabledImgName = "";
            this.TrayBtn.DoTranslate = true;
            this.TrayBtn.DownImgName = "";
            this.TrayBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TrayBtn.Location = new System.Drawing.Point(488, 11);
            this.TrayBtn.MouseOverImgName = "TrayBtnHot";
            this.TrayBtn.Name = "TrayBtn";
            this.TrayBtn.SelectedImgName = "";
            this.TrayBtn.Size = new System.Drawing.Size(17, 17);
            this.TrayBtn.TabIndex = 19;
            this.TrayBtn.Click += new System.EventHandler(this.TrayBtn_Click);
            // 
            // MinBtn
            // 
            this.MinBtn.ActiveImgName = "MinBtnActive";
            this.MinBtn.DisabledImgName = "";
            this.MinBtn.DoTranslate = true;
            this.MinBtn.DownImgName = "";
            this.MinBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MinBtn.Location = new System.Drawing.Point(511, 11);
            this.MinBtn.MouseOverImgName = "MinBtnHot";
            this.MinBtn.Name = "MinBtn";
            this.MinBtn.SelectedImgName = "";
            this.MinBtn.Size = new System.Drawing.Size(17, 17);
            this.MinBtn.TabIndex = 18;
            this.MinBtn.Click += new System.EventHandler(this.MinBtn_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.ActiveImgName = "CloseBtnActive";
            this.CloseBtn.DisabledImgName = "";
            this.CloseBtn.DoTranslate = true;
            this.CloseBtn.DownImgName = "";
            this.CloseBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseBtn.Location = new System.Drawing.Point(534, 11);
            this.CloseBtn.MouseOverImgName = "CloseBtnHot";
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.SelectedImgName = "";
            this.CloseBtn.Size = new System.Drawing.Size(17, 17);
            this.CloseBtn.TabIndex = 17;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // TimerLbl
            // 
            this.TimerLbl.BackColor = System.Drawing.Color.Transparent;
            this.TimerLbl.DoTranslate = false;
            this.TimerLbl.DrawBottomBorder = false;
            this.TimerLbl.DrawLeftBorder = false;
            this.TimerLbl.DrawRightBorder = false;
            this.TimerLbl.DrawTopBorder = false;
            this.TimerLbl.Font = new System.Drawing.Font("Verdana", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimerLbl.ForeColor = System.Drawing.Color.Black;
            this.TimerLbl.HelpText = null;
            this.TimerLbl.KeyText = null;
            this.TimerLbl.Location = new System.Drawing.Point(370, 59);
            this.TimerLbl.Name = "TimerLbl";
            this.TimerLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.TimerLbl.LANDARABorderSize = 1;
            this.TimerLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TimerLbl.Size = new System.Drawing.Size(137, 24);
            this.TimerLbl.TabIndex = 15;
            this.TimerLbl.Text = "0h 0m 0s";
            this.TimerLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StatusLbl
            // 
            this.StatusLbl.BackColor = System.Drawing.Color.Transparent;
            this.StatusLbl.DoTranslate = false;
            this.StatusLbl.DrawBottomBorder = false;
            this.StatusLbl.DrawLeftBorder = false;
            this.StatusLbl.DrawRightBorder = false;
            this.StatusLbl.DrawTopBorder = false;
            this.StatusLbl.Font = new System.Drawing.Font("Verdana", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusLbl.ForeColor = System.Drawing.Color.Black;
            this.StatusLbl.HelpText = null;
            this.StatusLbl.KeyText = null;
            this.StatusLbl.Location = new System.Drawing.Point(23, 49);
            this.StatusLbl.Name = "StatusLbl";
            this.StatusLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.StatusLbl.LANDARABorderSize = 1;
            this.StatusLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StatusLbl.Size = new System.Drawing.Size(323, 41);
            this.StatusLbl.TabIndex = 14;
            this.StatusLbl.Text = "Idle";
            this.StatusLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // VersionLbl
            // 
            this.VersionLbl.BackColor = System.Drawing.Color.Transparent;
            this.VersionLbl.DoTranslate = false;
            this.VersionLbl.DrawBottomBorder = false;
            this.VersionLbl.DrawLeftBorder = false;
            this.VersionLbl.DrawRightBorder = false;
            this.VersionLbl.DrawTopBorder = false;
            this.VersionLbl.Font = new System.Drawing.Font("Verdana", 16F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionLbl.ForeColor = System.Drawing.Color.PapayaWhip;
            this.VersionLbl.HelpText = null;
            this.VersionLbl.KeyText = null;
            this.VersionLbl.Location = new System.Drawing.Point(121, 13);
            this.VersionLbl.Name = "VersionLbl";
            this.VersionLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.VersionLbl.LANDARABorderSize = 1;
            this.VersionLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.VersionLbl.Size = new System.Drawing.Size(171, 23);
            this.VersionLbl.TabIndex = 13;
            this.VersionLbl.Text = "v4.0.0";
            // 
            // GPUMemtestPanel
            // 
            this.GPUMemtestPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GPUMemtestPanel.BackgroundImage")));
            this.GPUMemtestPanel.Location = new System.Drawing.Point(0, 0);
            this.GPUMemtestPanel.Name = "GPUMemtestPanel";
            this.GPUMemtestPanel.Size = new System.Drawing.Size(0, 0);
            this.GPUMemtestPanel.Text = "GPU : MEMTEST";
            // 
            // MonitoringBtn
            // 
            this.MonitoringBtn.BackColor = System.Drawing.Color.Black;
            this.MonitoringBtn.DoTranslate = true;
            this.MonitoringBtn.DrawBottomBorder = false;
            this.MonitoringBtn.DrawLeftBorder = false;
            this.MonitoringBtn.DrawRightBorder = false;
            this.MonitoringBtn.DrawTopBorder = false;
            this.MonitoringBtn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MonitoringBtn.ForeColor = System.Drawing.Color.PapayaWhip;
            this.MonitoringBtn.HelpText = null;
            this.MonitoringBtn.KeyText = "Monitoring";
            this.MonitoringBtn.Location = new System.Drawing.Point(536, 100);
            this.MonitoringBtn.Name = "MonitoringBtn";
            this.MonitoringBtn.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.MonitoringBtn.LANDARABorderSize = 1;
            this.MonitoringBtn.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MonitoringBtn.Size = new System.Drawing.Size(17, 350);
            this.MonitoringBtn.TabIndex = 31;
            this.MonitoringBtn.Text = "M\no\nn\ni\nt\no\nr\ni\nn\ng\n";
            this.MonitoringBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MonitoringBtn.Click += new System.EventHandler(this.MonitoringBtn_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.BackgroundImage = FormResource.MainBck;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(555, 680);
            this.Controls.Add(this.MonitoringBtn);
            this.Controls.Add(this.BottomLine);
            this.Controls.Add(this.ZipBtn);
            this.Controls.Add(this.ScreenshotBtn);
            this.Controls.Add(this.MoveBtn);
            this.Controls.Add(this.TrayBtn);
            this.Controls.Add(this.MinBtn);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.TimerLbl);
            this.Controls.Add(this.StatusLbl);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.VersionLbl);
            this.Controls.Add(this.RightLine);
            this.Controls.Add(this.LeftLine);
            this.Controls.Add(this.MainPanel);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::LANDARA.Properties.Settings.Default, "MainFormLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.PapayaWhip;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = global::LANDARA.Properties.Settings.Default.MainFormLocation;
            this.Name = "MainForm";
            this.Text = "LANDARA";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoveBtn_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.MainPanel.ResumeLayout(false);
            this.TestPanelManager.ResumeLayout(false);
            this.CPUOCCTPanel.ResumeLayout(false);
            this.CPULinpackPanel.ResumeLayout(false);
            this.GPU3DPanel.ResumeLayout(false);
            this.PowerSupplyPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
