/*
 * A partial part of the main window class that declares its fields and its disposal logic. Most
 * fields are designer-style controls, grouped by test: CPU OCCT, CPU LINPACK, GPU 3D and Power
 * Supply. Each group pairs labels with input controls such as radio buttons, integer text boxes,
 * check boxes and combo boxes. A few private fields hold other forms, a connector, a flag and two
 * bitmaps. Dispose releases the components container first and then hands off to the base Form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LANDARA.DesignControls;

namespace LANDARA
{
	/// <summary>
	/// Main form of LANDARA
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container that Dispose below releases; any component registered with it is disposed
		/// along with it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel MainPanel;
		/// <summary>
		/// Manager for the five ManagedPanel fields declared below, one per test page.
		/// </summary>
		private LANDARA.DesignControls.PanelManager TestPanelManager;
		private LANDARA.DesignControls.LANDARALabel VersionLbl;
		private LANDARA.DesignControls.LANDARAStatusLabel StatusLbl;
		private LANDARA.DesignControls.LANDARALabel TimerLbl;
		/// <summary>
		/// Tab buttons shown alongside the managed test panels.
		/// </summary>
		private LANDARA.DesignControls.TabBtnGroup TestTabs;
		private LANDARA.DesignControls.ManagedPanel CPUOCCTPanel;
		private LANDARA.DesignControls.ManagedPanel CPULinpackPanel;
		private LANDARA.DesignControls.ManagedPanel PowerSupplyPanel;
		private LANDARA.DesignControls.ManagedPanel GPU3DPanel;
		private LANDARA.DesignControls.ManagedPanel GPUMemtestPanel;
		private LANDARA.DesignControls.LANDARAVerticalLabel MonitoringBtn;
		private LANDARA.DesignControls.HelpGroup HelpGroupMain;
		private LANDARA.DesignControls.InfoGroup SysInfoGroup;
		/// <summary>
		/// Window-chrome buttons; ScreenshotBtn and ZipBtn below use the same ImgBtn type.
		/// </summary>
		private LANDARA.DesignControls.ImgBtn CloseBtn;
		private LANDARA.DesignControls.ImgBtn MinBtn;
		private LANDARA.DesignControls.ImgBtn TrayBtn;
		private LANDARA.DesignControls.ImgBtn MoveBtn;
		/// <summary>
		/// NotifyIcon shows an icon in the Windows notification area, which stays there until it is
		/// hidden or disposed.
		/// </summary>
		private System.Windows.Forms.NotifyIcon TrayIcon;
		private LANDARA.DesignControls.ImgBtn ScreenshotBtn;
		private LANDARA.DesignControls.ImgBtn ZipBtn;
		private System.Windows.Forms.Label LeftLine;
		private System.Windows.Forms.Label BottomLine;
		private System.Windows.Forms.Label RightLine;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		#region CPU LANDARA
		/// <summary>
		/// OCCT inputs: a custom or infinite test-type choice, hour and minute duration boxes, a
		/// test-mode combo and a virtual-as-physical check box.
		/// </summary>
		private LANDARA.DesignControls.LANDARALabel CPUOCCTTestTypeLbl;
		private LANDARA.DesignControls.LANDARARadioButton CPUOCCTCustomRadioBtn;
		private LANDARA.DesignControls.LANDARARadioButton CPUOCCTInfiniteRadioBtn;
		private LANDARA.DesignControls.LANDARALabel CPUOCCTDurLbl;
		private LANDARA.DesignControls.LANDARALabel CPUOCCTMinLbl;
		private LANDARA.DesignControls.LANDARALabel CPUOCCTHLbl;
        private LANDARA.DesignControls.LANDARALabel CPUOCCTTestModeLbl;
        private LANDARA.DesignControls.LANDARACheckBox CPUOCCTVirtualAsPhysicalCheckBox;
		private LANDARA.DesignControls.BNComboBox CPUOCCTTestModeComboBox;
		private LANDARA.DesignControls.IntTextBox CPUOCCTHourIntTextBox;
		private LANDARA.DesignControls.IntTextBox CPUOCCTMinIntTextBox;
		#endregion

		#region CPU LINPACK
		/// <summary>
		/// LINPACK has the same duration and test-type inputs as OCCT, plus a 64-bit check box and
		/// a memory amount set through a combo and an integer box labelled in MB.
		/// </summary>
		private LANDARA.DesignControls.IntTextBox CPULINPACKMinIntTextBox;
		private LANDARA.DesignControls.IntTextBox CPULINPACKHourIntTextBox;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKMLbl;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKHLbl;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKDurLbl;
		private LANDARA.DesignControls.LANDARARadioButton CPULINPACKCustomRadioBtn;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKTestTypeLbl;
		private LANDARA.DesignControls.LANDARARadioButton CPULINPACKInfiniteRadioBtn;
		private LANDARA.DesignControls.LANDARACheckBox CPULINPACK64BitCheckBox;
		private LANDARA.DesignControls.LANDARACheckBox CPULINPACKVirtualAsPhysicalCheckBox;
		private LANDARA.DesignControls.BNComboBox CPULINPACKMemCombo;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKMemLbl;
		private LANDARA.DesignControls.IntTextBox CPULINPACKMemIntTextBox;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKMBLbl;
		#endregion

		#region GPU 3D
		/// <summary>
		/// GPU 3D adds render settings to the usual duration inputs: X by Y resolution, refresh
		/// rate in Hz, error checking, full screen and a shader-complexity combo.
		/// </summary>
		private LANDARA.DesignControls.IntTextBox GPU3DMinIntTextBox;
		private LANDARA.DesignControls.IntTextBox GPU3DHourIntTextBox;
		private LANDARA.DesignControls.LANDARALabel GPU3DMinLbl;
		private LANDARA.DesignControls.LANDARALabel GPU3DHLbl;
		private LANDARA.DesignControls.LANDARALabel GPU3DDurLbl;
		private LANDARA.DesignControls.LANDARARadioButton GPU3DCustomRadioBtn;
		private LANDARA.DesignControls.LANDARALabel GPU3DTestTypeLbl;
		private LANDARA.DesignControls.LANDARARadioButton GPU3DInfiniteRadioBtn;
		private LANDARA.DesignControls.IntTextBox GPU3DResYIntTextBox;
		private LANDARA.DesignControls.IntTextBox GPU3DResXIntTextBox;
		private LANDARA.DesignControls.LANDARALabel GPU3DResLbl;
		private LANDARA.DesignControls.LANDARALabel GPU3DAtLbl;
		private LANDARA.DesignControls.LANDARALabel GPU3DXLbl;
		private LANDARA.DesignControls.IntTextBox GPU3DRefreshRateIntTextBox;
		private LANDARA.DesignControls.LANDARALabel GPU3DHzLbl;
		private LANDARA.DesignControls.LANDARACheckBox GPU3DErrorCheckCheckBox;
		private LANDARA.DesignControls.LANDARACheckBox GPU3DFullScreenCheckBox;
		private LANDARA.DesignControls.BNComboBox GPU3DShaderComplexityComboBox;
		private LANDARA.DesignControls.LANDARALabel Gu3dShaderComplexityLbl;
		#endregion

		#region Power Supply
		/// <summary>
		/// Power Supply combines CPU-side options (64-bit, virtual as physical) with GPU-side ones
		/// (resolution, refresh rate, full screen).
		/// </summary>
		private LANDARA.DesignControls.LANDARACheckBox PowerSupplyVirtualAsPhysicalCheckBox;
		private LANDARA.DesignControls.LANDARACheckBox PowerSupply64BitCheckBox;
		private LANDARA.DesignControls.LANDARACheckBox PowerSupplyFulScreenCheckBox;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyHzLbl;
		private LANDARA.DesignControls.IntTextBox PowerSupplyRefreshRateIntTextBox;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyAtLbl;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyXLbl;
		private LANDARA.DesignControls.IntTextBox PowerSupplyResYIntTextBox;
		private LANDARA.DesignControls.IntTextBox PowerSupplyResXIntTextBox;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyResolutionLbl;
		private LANDARA.DesignControls.IntTextBox PowerSupplyMinIntTextBox;
		private LANDARA.DesignControls.IntTextBox PowerSupplyHourIntTextBox;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyMinLbl;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyHLbl;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyDurLbl;
		private LANDARA.DesignControls.LANDARARadioButton PowerSupplyCustomRadioBtn;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyTestTypeLbl;
		private LANDARA.DesignControls.LANDARARadioButton PowerSupplyInfiniteRadioBtn;
		#endregion
		/// <summary>
		/// Idle-period inputs for each test are declared outside the regions above; each test has a
		/// start and an end idle-period IntTextBox with matching labels.
		/// </summary>
		private LANDARA.DesignControls.LANDARALabel CPUOCCTIdleLabel;
		private LANDARA.DesignControls.IntTextBox CPUOCCTStartIdlePeriodIntTextBox;
		private LANDARA.DesignControls.LANDARALabel CPUOCCTEndIdlePeriodLbl;
		private LANDARA.DesignControls.IntTextBox CPUOCCTEndIdlePeriodIntTextBox;
		private LANDARA.DesignControls.LANDARALabel CPUOCCTStartIdlePeriodLbl;
        private LANDARA.DesignControls.LANDARALabel CPUOCCTInfiniteLabel;
        private LANDARA.DesignControls.LANDARALabel CPUOCCTAutoLbl;
        private LANDARA.DesignControls.LANDARALabel CPUOCCTVirtualAsPhysicalLbl;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKEndIdlePeriodLbl;
		private LANDARA.DesignControls.IntTextBox CPULINPACKEndIdlePeriodIntTextBox;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKStartIdlePeriodLbl;
		private LANDARA.DesignControls.IntTextBox CPULINPACKStartIdlePeriodIntTextBox;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKIdlePeriodLbl;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKVirtualAsPhysicalLbl;
		private LANDARA.DesignControls.LANDARALabel CPULINPACK64BitLbl;
		private LANDARA.DesignControls.LANDARALabel CPULINPACKAutomaticLabel;
        private LANDARA.DesignControls.LANDARALabel CPULINPACKInfiniteLbl;
        private LANDARA.DesignControls.LANDARALabel GPU3DEndIdlePeriodLbl;
		private LANDARA.DesignControls.IntTextBox GPU3DEndIdlePeriodIntTextBox;
		private LANDARA.DesignControls.LANDARALabel GPU3DStartIdlePeriodLbl;
		private LANDARA.DesignControls.IntTextBox GPU3DStartIdlePeriodIntTextBox;
		private LANDARA.DesignControls.LANDARALabel GPU3DIdlePeriodLbl;
		private LANDARA.DesignControls.LANDARALabel GPU3DAutomaticLbl;
        private LANDARA.DesignControls.LANDARALabel GPU3DInfiniteLbl;
        private LANDARA.DesignControls.LANDARALabel GPU3DFullScreenLbl;
        private LANDARA.DesignControls.LANDARALabel GPU3DErrorCheckLbl;
        private LANDARA.DesignControls.LANDARALabel PowerSupplyAutomaticLbl;
        private LANDARA.DesignControls.LANDARALabel PowerSupplyInfiniteLbl;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyLastIdleLbl;
		private LANDARA.DesignControls.IntTextBox PowerSupplyEndIdlePeriodIntTextBox;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyFirstIdleLabel;
		private LANDARA.DesignControls.IntTextBox PowerSupplyStartIdlePeriodIntTextBox;
		private LANDARA.DesignControls.LANDARALabel PowerSupplyIdlePeriodsLbl;
        private LANDARA.DesignControls.LANDARALabel PowerSupplyVirtualAsPhysicalLbl;
        private LANDARA.DesignControls.LANDARALabel PowerSupply64BitsLbl;
        private LANDARA.DesignControls.LANDARALabel PowerSupplyFullscreenLabel;

		/// <summary>
		/// Form state kept as plain fields rather than as controls on this form.
		/// </summary>
		private OptionForm _optionForm;
		private bool _wasBlinking;
		private FormConnector _connector;
		private MonitoringForm _monitoringForm;

		/// <summary>
		/// Bitmap wraps a GDI+ image that holds unmanaged memory until it is disposed.
		/// </summary>
		private Bitmap _monitoringBtnVisible;
		private Bitmap _monitoringBtnHidden;

		/// <summary>
		/// Standard Form disposal override: disposing is true on an explicit Dispose call and false
		/// on the finalizer path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Other managed objects may only be touched when disposing is true, because on the
			// finalizer path they may already have been finalized.
			if( disposing )
			{
				// The container may never have been assigned, and this check avoids a
				// NullReferenceException.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whatever the value of disposing, so Form can release its window handle; when
			// disposing, it also disposes the controls in its Controls collection.
			base.Dispose( disposing );
		}
	}
}
