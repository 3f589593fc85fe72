using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LANDARA.CPUZ;
using LANDARA.Monito;
using LANDARA.Graph;

namespace LANDARA.DesignControls
{
	public class MonitoringListGraphView : UserControl, IMonitoringDisplayControl
	{
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components;
		private LANDARARealTimeGraph RealTimeGraphs;

		private MonitoringListViewSmall SmallListView;

		private bool _doUpdate;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SmallListView = new MonitoringListViewSmall();
			this.RealTimeGraphs = new LANDARARealTimeGraph();
			this.SuspendLayout();
			// 
			// SmallListView
			// 
			this.SmallListView.DoUpdate = true;
			this.SmallListView.Location = new System.Drawing.Point(0, 229);
			this.SmallListView.Name = "SmallListView";
			this.SmallListView.Size = new System.Drawing.Size(245, 341);
			this.SmallListView.TabIndex = 1;
			// 
			// RealTimeGraphs
			// 
			this.RealTimeGraphs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RealTimeGraphs.DoUpdate = true;
			this.RealTimeGraphs.IsEnableHPan = false;
			this.RealTimeGraphs.IsEnableHZoom = false;
			this.RealTimeGraphs.IsEnableVPan = false;
			this.RealTimeGraphs.IsEnableVZoom = false;
			this.RealTimeGraphs.IsEnableWheelZoom = false;
			this.RealTimeGraphs.IsShowContextMenu = false;
			this.RealTimeGraphs.Location = new System.Drawing.Point(0, 0);
			this.RealTimeGraphs.Name = "RealTimeGraphs";
			this.RealTimeGraphs.ScrollGrace = 0d;
			this.RealTimeGraphs.ScrollMaxX = 0d;
			this.RealTimeGraphs.ScrollMaxY = 0d;
			this.RealTimeGraphs.ScrollMaxY2 = 0d;
			this.RealTimeGraphs.ScrollMinX = 0d;
			this.RealTimeGraphs.ScrollMinY = 0d;
			this.RealTimeGraphs.ScrollMinY2 = 0d;
			this.RealTimeGraphs.Size = new System.Drawing.Size(450, 578);
			this.RealTimeGraphs.TabIndex = 0;
			// 
			// MonitoringListGraphView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.SmallListView);
			this.Controls.Add(this.RealTimeGraphs);
			this.Name = "MonitoringListGraphView";
			this.Size = new System.Drawing.Size(450, 578);
			this.ResumeLayout(false);

		}

		public MonitoringListGraphView()
		{
			this.InitializeComponent();
			this.RealTimeGraphs.IsSmall = true;
		}

		public bool DoUpdate
		{
			get
			{
				return this._doUpdate;
			}
			set
			{
				this._doUpdate = value;
				this.RealTimeGraphs.DoUpdate = value;
				this.SmallListView.DoUpdate = value;
			}
		}

		public void UpdateDisplay()
		{
			this.RealTimeGraphs.UpdateDisplay();
			this.SmallListView.UpdateDisplay();
		}

		public void Reconfigure()
		{
			this.RealTimeGraphs.Reconfigure();
			this.SmallListView.Reconfigure();
			SysInfoWrapper.Instance.SysInfoSensors.GetNumActiveSensorsByClass(SensorClass.SysInfo);
			Monitoring.Instance.ActivePlugin.Sensors.GetNumActiveSensorsByClass(SensorClass.Temp);
			Monitoring.Instance.ActivePlugin.Sensors.GetNumActiveSensorsByClass(SensorClass.Volt);
			Monitoring.Instance.ActivePlugin.Sensors.GetNumActiveSensorsByClass(SensorClass.Fan);
			int activeClassCount = 0;
			if (SysInfoWrapper.Instance.SysInfoSensors.GetNumActiveSensorsByClass(SensorClass.SysInfo) > 0)
			{
				activeClassCount++;
			}
			if (Monitoring.Instance.ActivePlugin.Sensors.GetNumActiveSensorsByClass(SensorClass.Temp) > 0)
			{
				activeClassCount++;
			}
			if (Monitoring.Instance.ActivePlugin.Sensors.GetNumActiveSensorsByClass(SensorClass.Volt) > 0)
			{
				activeClassCount++;
			}
			if (Monitoring.Instance.ActivePlugin.Sensors.GetNumActiveSensorsByClass(SensorClass.Fan) > 0)
			{
				activeClassCount++;
			}
			if (activeClassCount <= 1)
			{
				this.SmallListView.Visible = false;
				return;
			}
			this.SmallListView.Visible = true;
			this.SmallListView.Top = this.Height / activeClassCount + 25;
			this.SmallListView.Height = this.Height - this.SmallListView.Location.Y;
		}

		public void CalcFontSize()
		{
			this.RealTimeGraphs.CalcFontSize();
		}

		public void Unsubscribe()
		{
			this.RealTimeGraphs.Unsubscribe();
			this.SmallListView.Unsubscribe();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.SmallListView.Location = this.RealTimeGraphs.AnchorPoint;
			this.SmallListView.Height = this.Height - this.SmallListView.Top;
		}

		bool IMonitoringDisplayControl.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
	}
}
