/*
 * Hosts three interchangeable sensor displays in a borderless window: a real-time graph, a table,
 * and the combined list-and-graph view. The Style setter picks one as `_displayCtrl`, reconfigures
 * and shows it, and hides and unsubscribes the other two. `Reconfigure`, `UpdateDisplay` and
 * `DoUpdate` then forward only to that control. `MonitoringLocation` shows or hides the resize
 * grips, buttons, edge cursors and taskbar entry. The edge, grip, header and move handlers each
 * release mouse capture and send message 161 to the form's own handle, differing only in the third
 * argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LANDARA.CPUZ;
using LANDARA.DesignControls;
using LANDARA.Graph;
using LANDARA.Monito;

namespace LANDARA
{
	public class MonitoringForm : Form
	{
		/// <summary>
		/// Assigned only by the Style setter for Graph, Table or Both, so `Style` must be set
		/// before `Reconfigure`, `UpdateDisplay` or `DoUpdate` is used.
		/// </summary>
		private IMonitoringDisplayControl _displayCtrl;
		private MonitoringFormDisplayStyle _style;
		public MonitoringFormLocation _location;
		private IContainer components;
		private LANDARARealTimeGraph MonitoringGraphs;
		private MonitoringListView MonitoringList;
		private Label TopLine;
		private Label LeftLine;
		private Label BottomLine;
		private Label RightLine;
		private MonitoringListGraphView MonitoringListGraphs;
		private LANDARALabel ResizeBottomRightLbl;
		private LANDARALabel ResizeBottomLeftLbl;
		private ImgBtn MoveBtn;
		private ImgBtn CloseBtn;
		private PictureBox HeaderImg;
		private ImgBtn MaximizeBtn;

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams Params = base.CreateParams;
				// ORs one extended-style bit into the parameters of the window created for this
				// form, keeping all the base styles.
				Params.ExStyle |= 0x02000000;
				return Params;
			}
		}

		public MonitoringForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Lays out the children from the form size. At 600x600 with the graph at (5,35), the graph
		/// becomes 585x555 and the list 455 wide at left (600-455)/2 = 72. The buttons land at 579,
		/// 556 and 524, their designer positions.
		/// </summary>
		private void MonitoringForm_Resize(object sender, EventArgs e)
		{
			this.MonitoringGraphs.Size = new Size(this.Width - this.MonitoringGraphs.Left - 10, this.Height - this.MonitoringGraphs.Top - 10);
			this.MonitoringListGraphs.Size = new Size(this.MonitoringGraphs.Width, this.MonitoringGraphs.Height);
			this.MonitoringList.Size = new Size(455, this.MonitoringGraphs.Height);
			this.MonitoringList.Left = (this.Width - this.MonitoringList.Width) / 2;
			this.ResizeBottomRightLbl.Left = this.Width - this.ResizeBottomRightLbl.Width;
			this.ResizeBottomRightLbl.Top = this.Height - this.ResizeBottomRightLbl.Height;
			this.ResizeBottomLeftLbl.Left = 0;
			this.ResizeBottomLeftLbl.Top = this.Height - this.ResizeBottomRightLbl.Height;
			this.HeaderImg.Width = this.Width;
			this.CloseBtn.Left = this.Width - 21;
			this.MaximizeBtn.Left = this.Width - 44;
			this.MoveBtn.Left = this.Width - 76;
		}
		public void Reconfigure()
		{
			this._displayCtrl.Reconfigure();
		}

		public void UpdateDisplay()
		{
			// Any exception from the active display is swallowed, so a failed refresh never
			// reaches the caller.
			try
			{
				this._displayCtrl.UpdateDisplay();
			}
			catch (Exception)
			{
			}
		}

		public bool DoUpdate
		{
			get
			{
				return this._displayCtrl.DoUpdate;
			}
			set
			{
				this._displayCtrl.DoUpdate = value;
			}
		}

		public MonitoringFormDisplayStyle Style
		{
			get
			{
				return this._style;
			}
			set
			{
				try
				{
					// Re-assigning the current style does nothing, so the active control is not
					// reconfigured again.
					if (this._style == value)
						return;
					this._style = value;
					switch (value)
					{
						case MonitoringFormDisplayStyle.Graph:
							this._displayCtrl = this.MonitoringGraphs;
							this.MonitoringGraphs.Reconfigure();
							this.MonitoringGraphs.Visible = true;
							this.MonitoringListGraphs.Visible = false;
							this.MonitoringListGraphs.Unsubscribe();
							this.MonitoringList.Visible = false;
							this.MonitoringList.Unsubscribe();
							return;
						case MonitoringFormDisplayStyle.Table:
							this._displayCtrl = this.MonitoringList;
							this.MonitoringList.Reconfigure();
							this.MonitoringList.Visible = true;
							this.MonitoringGraphs.Visible = false;
							this.MonitoringGraphs.Unsubscribe();
							this.MonitoringListGraphs.Visible = false;
							this.MonitoringListGraphs.Unsubscribe();
							return;
						case MonitoringFormDisplayStyle.Both:
							this._displayCtrl = this.MonitoringListGraphs;
							this.MonitoringListGraphs.Reconfigure();
							this.MonitoringListGraphs.Visible = true;
							this.MonitoringGraphs.Visible = false;
							this.MonitoringGraphs.Unsubscribe();
							this.MonitoringList.Visible = false;
							this.MonitoringList.Unsubscribe();
							return;
						// Hides and unsubscribes all three views, but `_displayCtrl` still points
						// at the previously active one.
						case MonitoringFormDisplayStyle.None:
							this.MonitoringGraphs.Visible = false;
							this.MonitoringGraphs.Unsubscribe();
							this.MonitoringList.Visible = false;
							this.MonitoringList.Unsubscribe();
							this.MonitoringListGraphs.Visible = false;
							this.MonitoringListGraphs.Unsubscribe();
							return;
						default:
							return;
					}
				}
				catch (Exception)
				{
				}
			}
		}

		public MonitoringFormLocation MonitoringLocation
		{
			get
			{
				return this._location;
			}
			set
			{
				// The value is stored first, so values other than Left, Right and Float are kept
				// without changing any control.
				MonitoringFormLocation MonitoringFormLocation = value;
				this._location = MonitoringFormLocation;
				switch (MonitoringFormLocation)
				{
					case MonitoringFormLocation.Left:
						{
							this.ResizeBottomLeftLbl.Visible = true;
							this.ResizeBottomRightLbl.Visible = false;
							this.CloseBtn.Visible = false;
							this.MoveBtn.Visible = false;
							this.MaximizeBtn.Visible = false;
							this.LeftLine.Cursor = Cursors.SizeWE;
							this.RightLine.Cursor = Cursors.Default;
							this.ShowInTaskbar = false;
							return;
						}
					case MonitoringFormLocation.Right:
						{
							this.ResizeBottomLeftLbl.Visible = false;
							this.ResizeBottomRightLbl.Visible = true;
							this.CloseBtn.Visible = false;
							this.MoveBtn.Visible = false;
							this.MaximizeBtn.Visible = false;
							this.LeftLine.Cursor = Cursors.Default;
							this.RightLine.Cursor = Cursors.SizeWE;
							this.ShowInTaskbar = false;
							return;
						}
					default:
						if (MonitoringFormLocation != MonitoringFormLocation.Float)
						{
							return;
						}
						this.ResizeBottomLeftLbl.Visible = true;
						this.ResizeBottomRightLbl.Visible = true;
						this.CloseBtn.Visible = true;
						this.MoveBtn.Visible = true;
						this.MaximizeBtn.Visible = true;
						this.LeftLine.Cursor = Cursors.SizeWE;
						this.RightLine.Cursor = Cursors.SizeWE;
						this.ShowInTaskbar = true;
						return;
				}
			}
		}

		private void ResizeLbl_MouseDown(object sender, MouseEventArgs e)
		{
			// The third argument (17 here, 16, 15, 11 and 10 in the other edge handlers, 2 for
			// moving) is the only difference between these handlers.
			Global.ReleaseCapture();
			Global.SendMessage(base.Handle, 161, 17, 0);
		}

		private void RightLine_MouseDown(object sender, MouseEventArgs e)
		{
			// Ignored when docked Left, which is also when the right edge shows the default
			// cursor.
			if (this._location != MonitoringFormLocation.Left)
			{
				Global.ReleaseCapture();
				Global.SendMessage(base.Handle, 161, 11, 0);
			}
		}

		private void LeftLine_MouseDown(object sender, MouseEventArgs e)
		{
			// Ignored when docked Right, mirroring the right-edge handler.
			if (this._location != MonitoringFormLocation.Right)
			{
				Global.ReleaseCapture();
				Global.SendMessage(base.Handle, 161, 10, 0);
			}
		}

		private void BottomLine_MouseDown(object sender, MouseEventArgs e)
		{
			Global.ReleaseCapture();
			Global.SendMessage(base.Handle, 161, 15, 0);
		}

		private void CloseBtn_Click(object sender, EventArgs e)
		{
			base.Hide();
		}

		/// <summary>
		/// Also wired to the header, the form itself and both list views, and reached from the
		/// graph through its handler, so the whole window drags only in Float mode and only with
		/// the left button.
		/// </summary>
		private void MoveBtn_MouseDown(object sender, MouseEventArgs e)
		{
			if (this._location != MonitoringFormLocation.Float)
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				Global.ReleaseCapture();
				Global.SendMessage(base.Handle, 161, 2, 0);
				// `sender` is an `ImgBtn` only for the move button, so for the other senders the
				// cast yields null and the resulting exception is caught.
				try
				{
					(sender as ImgBtn).ForceActive();
				}
				catch
				{
				}
			}
		}

		private void ResizeBottomLeftLbl_MouseDown(object sender, MouseEventArgs e)
		{
			Global.ReleaseCapture();
			Global.SendMessage(base.Handle, 161, 16, 0);
		}

		private void MaximizeBtn_Click(object sender, EventArgs e)
		{
			// The button images are swapped before the window state changes, so the icon shows the
			// action the next click will take.
			if (base.WindowState != FormWindowState.Maximized)
			{
				this.MaximizeBtn.ActiveImgName = "UnMaximizeBtnActive";
				this.MaximizeBtn.MouseOverImgName = "UnMaximizeBtnHot";
				base.WindowState = FormWindowState.Maximized;
				return;
			}
			this.MaximizeBtn.ActiveImgName = "MaximizeBtnActive";
			this.MaximizeBtn.MouseOverImgName = "MaximizeBtnHot";
			base.WindowState = FormWindowState.Normal;
		}

		private bool MonitoringGraphs_MouseDownEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
		{
			this.MoveBtn_MouseDown(sender, e);
			// Returning false leaves the ZedGraph control free to carry on with its own mouse
			// handling.
			return false;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All three display views share location (5,35). Only the table starts hidden, and nothing
		/// here sets Style.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.TopLine = new Label();
			this.LeftLine = new Label();
			this.BottomLine = new Label();
			this.RightLine = new Label();
			this.HeaderImg = new PictureBox();
			this.ResizeBottomLeftLbl = new LANDARALabel();
			this.ResizeBottomRightLbl = new LANDARALabel();
			this.MaximizeBtn = new ImgBtn();
			this.MoveBtn = new ImgBtn();
			this.CloseBtn = new ImgBtn();
			this.MonitoringListGraphs = new MonitoringListGraphView();
			this.MonitoringList = new MonitoringListView();
			this.MonitoringGraphs = new LANDARARealTimeGraph();
			((ISupportInitialize)this.HeaderImg).BeginInit();
			base.SuspendLayout();
			this.TopLine.BackColor = Color.Black;
			this.TopLine.Dock = DockStyle.Top;
			this.TopLine.Location = new Point(0, 0);
			this.TopLine.Name = "TopLine";
			this.TopLine.Size = new Size(600, 2);
			this.TopLine.TabIndex = 40;
			this.LeftLine.BackColor = Color.Black;
			this.LeftLine.Cursor = Cursors.SizeWE;
			this.LeftLine.Dock = DockStyle.Left;
			this.LeftLine.Location = new Point(0, 2);
			this.LeftLine.Name = "LeftLine";
			this.LeftLine.Size = new Size(2, 598);
			this.LeftLine.TabIndex = 43;
			this.LeftLine.MouseDown += new MouseEventHandler(this.LeftLine_MouseDown);
			this.BottomLine.BackColor = Color.Black;
			this.BottomLine.Cursor = Cursors.SizeNS;
			this.BottomLine.Dock = DockStyle.Bottom;
			this.BottomLine.Location = new Point(2, 598);
			this.BottomLine.Name = "BottomLine";
			this.BottomLine.Size = new Size(598, 2);
			this.BottomLine.TabIndex = 44;
			this.BottomLine.MouseDown += new MouseEventHandler(this.BottomLine_MouseDown);
			this.RightLine.BackColor = Color.Black;
			this.RightLine.Cursor = Cursors.SizeWE;
			this.RightLine.Dock = DockStyle.Right;
			this.RightLine.Location = new Point(598, 2);
			this.RightLine.Name = "RightLine";
			this.RightLine.Size = new Size(2, 596);
			this.RightLine.TabIndex = 45;
			this.RightLine.MouseDown += new MouseEventHandler(this.RightLine_MouseDown);
			this.HeaderImg.BackgroundImage = FormResource.MonitoringFormBck;
			this.HeaderImg.Location = new Point(0, 0);
			this.HeaderImg.Name = "HeaderImg";
			this.HeaderImg.Size = new Size(600, 35);
			this.HeaderImg.TabIndex = 52;
			this.HeaderImg.TabStop = false;
			this.HeaderImg.MouseDown += new MouseEventHandler(this.MoveBtn_MouseDown);
			this.ResizeBottomLeftLbl.BackColor = Color.FromArgb(138, 17, 17);
			this.ResizeBottomLeftLbl.Cursor = Cursors.SizeNESW;
			this.ResizeBottomLeftLbl.DoTranslate = true;
			this.ResizeBottomLeftLbl.DrawBottomBorder = true;
			this.ResizeBottomLeftLbl.DrawLeftBorder = true;
			this.ResizeBottomLeftLbl.DrawRightBorder = false;
			this.ResizeBottomLeftLbl.DrawTopBorder = false;
			this.ResizeBottomLeftLbl.HelpText = null;
			this.ResizeBottomLeftLbl.Image = BtnResource.ResizeBtn_bottomleft;
			this.ResizeBottomLeftLbl.KeyText = null;
			this.ResizeBottomLeftLbl.Location = new Point(0, 590);
			this.ResizeBottomLeftLbl.Name = "ResizeBottomLeftLbl";
			this.ResizeBottomLeftLbl.LANDARABorderColor = Color.Black;
			this.ResizeBottomLeftLbl.LANDARABorderSize = 2;
			this.ResizeBottomLeftLbl.LANDARABorderStyle = BorderStyle.None;
			this.ResizeBottomLeftLbl.Size = new Size(10, 10);
			this.ResizeBottomLeftLbl.TabIndex = 49;
			this.ResizeBottomLeftLbl.MouseDown += new MouseEventHandler(this.ResizeBottomLeftLbl_MouseDown);
			this.ResizeBottomRightLbl.BackColor = Color.FromArgb(138, 17, 17);
			this.ResizeBottomRightLbl.Cursor = Cursors.SizeNWSE;
			this.ResizeBottomRightLbl.DoTranslate = true;
			this.ResizeBottomRightLbl.DrawBottomBorder = true;
			this.ResizeBottomRightLbl.DrawLeftBorder = false;
			this.ResizeBottomRightLbl.DrawRightBorder = true;
			this.ResizeBottomRightLbl.DrawTopBorder = false;
			this.ResizeBottomRightLbl.HelpText = null;
			this.ResizeBottomRightLbl.Image = BtnResource.ResizeBtn_bottomright;
			this.ResizeBottomRightLbl.KeyText = null;
			this.ResizeBottomRightLbl.Location = new Point(590, 590);
			this.ResizeBottomRightLbl.Name = "ResizeBottomRightLbl";
			this.ResizeBottomRightLbl.LANDARABorderColor = Color.Black;
			this.ResizeBottomRightLbl.LANDARABorderSize = 2;
			this.ResizeBottomRightLbl.LANDARABorderStyle = BorderStyle.None;
			this.ResizeBottomRightLbl.Size = new Size(10, 10);
			this.ResizeBottomRightLbl.TabIndex = 48;
			this.ResizeBottomRightLbl.MouseDown += new MouseEventHandler(this.ResizeLbl_MouseDown);
			this.MaximizeBtn.ActiveImgName = "MaximizeBtnActive";
			this.MaximizeBtn.DisabledImgName = "";
			this.MaximizeBtn.DoTranslate = true;
			this.MaximizeBtn.DownImgName = "";
			this.MaximizeBtn.FlatStyle = FlatStyle.Flat;
			this.MaximizeBtn.Location = new Point(556, 10);
			this.MaximizeBtn.MouseOverImgName = "MaximizeBtnHot";
			this.MaximizeBtn.Name = "MaximizeBtn";
			this.MaximizeBtn.SelectedImgName = "";
			this.MaximizeBtn.Size = new Size(17, 17);
			this.MaximizeBtn.TabIndex = 53;
			this.MaximizeBtn.Click += new EventHandler(this.MaximizeBtn_Click);
			this.MoveBtn.ActiveImgName = "MoveBtnActive";
			this.MoveBtn.DisabledImgName = "";
			this.MoveBtn.DoTranslate = true;
			this.MoveBtn.DownImgName = "";
			this.MoveBtn.FlatStyle = FlatStyle.Flat;
			this.MoveBtn.Location = new Point(524, 6);
			this.MoveBtn.MouseOverImgName = "MoveBtnHot";
			this.MoveBtn.Name = "MoveBtn";
			this.MoveBtn.SelectedImgName = "";
			this.MoveBtn.Size = new Size(25, 26);
			this.MoveBtn.TabIndex = 51;
			this.MoveBtn.MouseDown += new MouseEventHandler(this.MoveBtn_MouseDown);
			this.CloseBtn.ActiveImgName = "CloseBtnActive";
			this.CloseBtn.DisabledImgName = "";
			this.CloseBtn.DoTranslate = true;
			this.CloseBtn.DownImgName = "";
			this.CloseBtn.FlatStyle = FlatStyle.Flat;
			this.CloseBtn.Location = new Point(579, 9);
			this.CloseBtn.MouseOverImgName = "CloseBtnHot";
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.SelectedImgName = "";
			this.CloseBtn.Size = new Size(17, 17);
			this.CloseBtn.TabIndex = 50;
			this.CloseBtn.Click += new EventHandler(this.CloseBtn_Click);
			this.MonitoringListGraphs.BackColor = Color.FromArgb(138, 17, 17);
			this.MonitoringListGraphs.DoUpdate = false;
			this.MonitoringListGraphs.Location = new Point(5, 35);
			this.MonitoringListGraphs.Name = "MonitoringListGraphs";
			this.MonitoringListGraphs.Size = new Size(455, 550);
			this.MonitoringListGraphs.TabIndex = 47;
			this.MonitoringListGraphs.MouseDown += new MouseEventHandler(this.MoveBtn_MouseDown);
			this.MonitoringList.BackColor = Color.FromArgb(138, 17, 17);
			this.MonitoringList.DoUpdate = true;
			this.MonitoringList.Location = new Point(5, 35);
			this.MonitoringList.Name = "MonitoringList";
			this.MonitoringList.Size = new Size(455, 550);
			this.MonitoringList.TabIndex = 37;
			this.MonitoringList.Visible = false;
			this.MonitoringList.MouseDown += new MouseEventHandler(this.MoveBtn_MouseDown);
			this.MonitoringGraphs.BackColor = Color.FromArgb(138, 17, 17);
			this.MonitoringGraphs.DoUpdate = true;
			this.MonitoringGraphs.IsEnableHPan = false;
			this.MonitoringGraphs.IsEnableHZoom = false;
			this.MonitoringGraphs.IsEnableVPan = false;
			this.MonitoringGraphs.IsEnableVZoom = false;
			this.MonitoringGraphs.IsEnableWheelZoom = false;
			this.MonitoringGraphs.IsShowContextMenu = false;
			this.MonitoringGraphs.Location = new Point(5, 35);
			this.MonitoringGraphs.Name = "MonitoringGraphs";
			this.MonitoringGraphs.ScrollGrace = 0;
			this.MonitoringGraphs.ScrollMaxX = 0;
			this.MonitoringGraphs.ScrollMaxY = 0;
			this.MonitoringGraphs.ScrollMaxY2 = 0;
			this.MonitoringGraphs.ScrollMinX = 0;
			this.MonitoringGraphs.ScrollMinY = 0;
			this.MonitoringGraphs.ScrollMinY2 = 0;
			this.MonitoringGraphs.Size = new Size(455, 550);
			this.MonitoringGraphs.TabIndex = 36;
			this.MonitoringGraphs.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.MonitoringGraphs_MouseDownEvent);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(138, 17, 17);
			base.ClientSize = new Size(600, 600);
			base.Controls.Add(this.ResizeBottomLeftLbl);
			base.Controls.Add(this.ResizeBottomRightLbl);
			base.Controls.Add(this.MaximizeBtn);
			base.Controls.Add(this.MoveBtn);
			base.Controls.Add(this.CloseBtn);
			base.Controls.Add(this.MonitoringListGraphs);
			base.Controls.Add(this.RightLine);
			base.Controls.Add(this.BottomLine);
			base.Controls.Add(this.LeftLine);
			base.Controls.Add(this.TopLine);
			base.Controls.Add(this.MonitoringList);
			base.Controls.Add(this.MonitoringGraphs);
			base.Controls.Add(this.HeaderImg);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.MinimumSize = new Size(500, 455);
			base.Name = "MonitoringForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "LANDARA Monitoring";
			this.MouseDown += new MouseEventHandler(this.MoveBtn_MouseDown);
			base.Resize += new EventHandler(this.MonitoringForm_Resize);
			((ISupportInitialize)this.HeaderImg).EndInit();
			base.ResumeLayout(false);
		}
	}
}
