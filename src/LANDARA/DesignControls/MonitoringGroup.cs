/*
 * A collapsible side panel. A vertical title button toggles between a 17-pixel strip and a
 * full-width view. The content panel holds three views (graph, table, and combined
 * list-and-graph), and Style picks one of them as _displayCtrl. Reconfigure, UpdateDisplay,
 * DoUpdate, expanding and shrinking all act on that view. When the style changes, the views that
 * are no longer used are hidden and unsubscribed. Each change of Hidden raises
 * MonitoringGroupResize, so a parent can re-lay out its groups.
 */
namespace LANDARA.DesignControls
{
    using LANDARA.Graph;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MonitoringGroup : UserControl
    {
        private Bitmap _infoBtnRight;
        private Bitmap _infoBtnBottom;
        private bool _hidden;
        /// <summary>
        /// The active view. Forwarding members go through it, and it is not cleared when Style
        /// becomes None.
        /// </summary>
        private IMonitoringDisplayControl _displayCtrl;
        private MonitoringFormDisplayStyle _style;
        private IContainer components;
        protected LANDARAVerticalLabel Btn;
        private System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.PictureBox BottomLeftPicture;
        private System.Windows.Forms.PictureBox TopLeftPicture;
        private System.Windows.Forms.PictureBox BottomRightPicture;
        private System.Windows.Forms.Label BottomLine;
        private System.Windows.Forms.Label RightLine;
        private System.Windows.Forms.Label TopLine;
        private System.Windows.Forms.Label LeftLine;
        private System.Windows.Forms.PictureBox TopRightPicture;
        private LANDARARealTimeGraph MonitoringGraphs;
        private MonitoringListView MonitoringList;
        private MonitoringListGraphView MonitoringListGraphs;

        public event MonitoringGroupResizeEventHandler MonitoringGroupResize;

        /// <summary>
        /// Style is set before _Expand because _Expand calls into _displayCtrl, which Style
        /// assigns.
        /// </summary>
        public MonitoringGroup()
        {
            this.InitializeComponent();
            this._infoBtnRight = InfoGroupResource.GraphGroupBtn_right;
            this._infoBtnBottom = InfoGroupResource.GraphGroupBtn_bottom;
            this.Style = MonitoringFormDisplayStyle.Both;
            this._Expand();
        }

        protected void OnMonitoringGroupResize(MonitoringGroupResizeEventArgs e)
        {
            if (this.MonitoringGroupResize != null)
            {
                this.MonitoringGroupResize(this, e);
            }
        }

        /// <summary>
        /// The event fires only when the value actually changes, and it carries the new value.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return this._hidden;
            }
            set
            {
                if (this._hidden != value)
                {
                    this._hidden = value;
                    if (value)
                    {
                        this._Shrink();
                    }
                    else
                    {
                        this._Expand();
                    }
                    this.OnMonitoringGroupResize(new MonitoringGroupResizeEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Reading returns the button's displayed Text, while writing sets its KeyText.
        /// </summary>
        [Browsable(true)]
        public string Title
        {
            get
            {
                return this.Btn.Text;
            }
            set
            {
                this.Btn.KeyText = value;
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            this.Hidden = !this._hidden;
        }

        /// <summary>
        /// A width of 17 equals the button width and the content panel's left offset, so only the
        /// button strip stays visible.
        /// </summary>
        private void _Shrink()
        {
            this.Width = 0x11;
            this.Btn.Image = this._infoBtnBottom;
            this._displayCtrl.Visible = false;
        }

        /// <summary>
        /// Width 488 exposes the content panel. With Style None, the method returns after the
        /// resize, so no view is shown.
        /// </summary>
        private void _Expand()
        {
            this.Width = 0x1e8;
            this.Btn.Image = this._infoBtnRight;
            // Exceptions from the view are swallowed.
            try
            {
                if (this._style == MonitoringFormDisplayStyle.None)
                {
                    return;
                }
                this._displayCtrl.Reconfigure();
                this._displayCtrl.Visible = true;
                this._displayCtrl.UpdateDisplay();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike UpdateDisplay, exceptions from the view reach the caller here.
        /// </summary>
        public void Reconfigure()
        {
            this._displayCtrl.Reconfigure();
        }

        public void UpdateDisplay()
        {
            try
            {
                this._displayCtrl.UpdateDisplay();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The flag lives on the active view, so a value set under one Style does not carry over
        /// after switching to another.
        /// </summary>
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
                // _style is stored before the switch, so if a view throws part-way, the new style
                // is kept even though the swap is unfinished.
                try
                {
                    if (this._style != value)
                    {
                        this._style = value;
                        switch (value)
                        {
                            // Each case follows the same order: make the chosen view active,
                            // reconfigure it, show it, then hide and unsubscribe the other two.
                            case MonitoringFormDisplayStyle.Graph:
                                this._displayCtrl = this.MonitoringGraphs;
                                this.MonitoringGraphs.Reconfigure();
                                this.MonitoringGraphs.Visible = true;
                                this.MonitoringListGraphs.Visible = false;
                                this.MonitoringListGraphs.Unsubscribe();
                                this.MonitoringList.Visible = false;
                                this.MonitoringList.Unsubscribe();
                                break;

                            case MonitoringFormDisplayStyle.Table:
                                this._displayCtrl = this.MonitoringList;
                                this.MonitoringList.Reconfigure();
                                this.MonitoringList.Visible = true;
                                this.MonitoringGraphs.Visible = false;
                                this.MonitoringGraphs.Unsubscribe();
                                this.MonitoringListGraphs.Visible = false;
                                this.MonitoringListGraphs.Unsubscribe();
                                break;

                            case MonitoringFormDisplayStyle.Both:
                                this._displayCtrl = this.MonitoringListGraphs;
                                this.MonitoringListGraphs.Reconfigure();
                                this.MonitoringListGraphs.Visible = true;
                                this.MonitoringGraphs.Visible = false;
                                this.MonitoringGraphs.Unsubscribe();
                                this.MonitoringList.Visible = false;
                                this.MonitoringList.Unsubscribe();
                                break;

                            // All views are hidden and unsubscribed, but _displayCtrl still points
                            // at the previously active view.
                            case MonitoringFormDisplayStyle.None:
                                this.MonitoringGraphs.Visible = false;
                                this.MonitoringGraphs.Unsubscribe();
                                this.MonitoringList.Visible = false;
                                this.MonitoringList.Unsubscribe();
                                this.MonitoringListGraphs.Visible = false;
                                this.MonitoringListGraphs.Unsubscribe();
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Pins the corner images to the panel's corners and sizes all three views 5 pixels smaller
        /// than the panel: a 463×595 panel gives 458×590 views.
        /// </summary>
        private void ContentPanel_Resize(object sender, EventArgs e)
        {
            this.BottomLeftPicture.Top = this.ContentPanel.Height - this.BottomLeftPicture.Height;
            this.TopRightPicture.Left = this.ContentPanel.Width - this.TopRightPicture.Width;
            this.BottomRightPicture.Top = this.ContentPanel.Height - this.BottomRightPicture.Height;
            this.BottomRightPicture.Left = this.ContentPanel.Width - this.BottomRightPicture.Width;
            this.MonitoringGraphs.Size = new Size(this.ContentPanel.Width - 5, this.ContentPanel.Height - 5);
            this.MonitoringList.Size = new Size(this.ContentPanel.Width - 5, this.ContentPanel.Height - 5);
            this.MonitoringListGraphs.Size = new Size(this.ContentPanel.Width - 5, this.ContentPanel.Height - 5);
        }

        /// <summary>
        /// The content panel fills the control to the right of and below its own offset. At width
        /// 488 and Left 17, the panel is 471 wide.
        /// </summary>
        private void MonitoringGroup_SizeChanged(object sender, EventArgs e)
        {
            this.ContentPanel.Size = new Size(this.Width - this.ContentPanel.Left, this.Height - this.ContentPanel.Top);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.TopRightPicture = new System.Windows.Forms.PictureBox();
            this.BottomLeftPicture = new System.Windows.Forms.PictureBox();
            this.BottomRightPicture = new System.Windows.Forms.PictureBox();
            this.TopLeftPicture = new System.Windows.Forms.PictureBox();
            this.LeftLine = new System.Windows.Forms.Label();
            this.TopLine = new System.Windows.Forms.Label();
            this.RightLine = new System.Windows.Forms.Label();
            this.BottomLine = new System.Windows.Forms.Label();
            this.Btn = new LANDARA.DesignControls.LANDARAVerticalLabel();
            this.MonitoringListGraphs = new LANDARA.DesignControls.MonitoringListGraphView();
            this.MonitoringList = new LANDARA.DesignControls.MonitoringListView();
            this.MonitoringGraphs = new LANDARA.Graph.LANDARARealTimeGraph();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopRightPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomLeftPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRightPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopLeftPicture)).BeginInit();
            base.SuspendLayout();
            this.ContentPanel.BackColor = Color.FromArgb(0xae, 0x16, 0x16);
            this.ContentPanel.Controls.Add(this.MonitoringGraphs);
            this.ContentPanel.Controls.Add(this.MonitoringList);
            this.ContentPanel.Controls.Add(this.MonitoringListGraphs);
            this.ContentPanel.Controls.Add(this.TopRightPicture);
            this.ContentPanel.Controls.Add(this.BottomLeftPicture);
            this.ContentPanel.Controls.Add(this.BottomRightPicture);
            this.ContentPanel.Controls.Add(this.TopLeftPicture);
            this.ContentPanel.Controls.Add(this.LeftLine);
            this.ContentPanel.Controls.Add(this.TopLine);
            this.ContentPanel.Controls.Add(this.RightLine);
            this.ContentPanel.Controls.Add(this.BottomLine);
            this.ContentPanel.Location = new Point(0x11, 0);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new Size(0x1cf, 0x253);
            this.ContentPanel.TabIndex = 9;
            this.ContentPanel.Resize += new EventHandler(this.ContentPanel_Resize);
            this.TopRightPicture.Image = InfoGroupResource.MonitoringListGraphView_TopRightCorner;
            this.TopRightPicture.Location = new Point(0x1c3, 0);
            this.TopRightPicture.Name = "TopRightPicture";
            this.TopRightPicture.Size = new Size(11, 10);
            this.TopRightPicture.TabIndex = 0x20;
            this.TopRightPicture.TabStop = false;
            this.BottomLeftPicture.Image = InfoGroupResource.MonitoringListGraphView_BottomLeftCorner;
            this.BottomLeftPicture.Location = new Point(0, 0x248);
            this.BottomLeftPicture.Name = "BottomLeftPicture";
            this.BottomLeftPicture.Size = new Size(12, 11);
            this.BottomLeftPicture.TabIndex = 0;
            this.BottomLeftPicture.TabStop = false;
            this.BottomRightPicture.Image = InfoGroupResource.MonitoringListGraphView_BottomRightCorner;
            this.BottomRightPicture.Location = new Point(0x1c3, 0x248);
            this.BottomRightPicture.Name = "BottomRightPicture";
            this.BottomRightPicture.Size = new Size(11, 10);
            this.BottomRightPicture.TabIndex = 4;
            this.BottomRightPicture.TabStop = false;
            this.TopLeftPicture.Image = InfoGroupResource.MonitoringListGraphView_TopLeftCorner;
            this.TopLeftPicture.Location = new Point(0, 0);
            this.TopLeftPicture.Name = "TopLeftPicture";
            this.TopLeftPicture.Size = new Size(10, 10);
            this.TopLeftPicture.TabIndex = 1;
            this.TopLeftPicture.TabStop = false;
            this.LeftLine.BackColor = Color.Black;
            this.LeftLine.Dock = DockStyle.Left;
            this.LeftLine.Location = new Point(0, 1);
            this.LeftLine.Name = "LeftLine";
            this.LeftLine.Size = new Size(1, 0x251);
            this.LeftLine.TabIndex = 0x1f;
            this.TopLine.BackColor = Color.Black;
            this.TopLine.Dock = DockStyle.Top;
            this.TopLine.Location = new Point(0, 0);
            this.TopLine.Name = "TopLine";
            this.TopLine.Size = new Size(0x1ce, 1);
            this.TopLine.TabIndex = 30;
            this.RightLine.BackColor = Color.Black;
            this.RightLine.Dock = DockStyle.Right;
            this.RightLine.Location = new Point(0x1ce, 0);
            this.RightLine.Name = "RightLine";
            this.RightLine.Size = new Size(1, 0x252);
            this.RightLine.TabIndex = 0x1d;
            this.BottomLine.BackColor = Color.Black;
            this.BottomLine.Dock = DockStyle.Bottom;
            this.BottomLine.Location = new Point(0, 0x252);
            this.BottomLine.Name = "BottomLine";
            this.BottomLine.Size = new Size(0x1cf, 1);
            this.BottomLine.TabIndex = 0x1c;
            this.Btn.BackColor = Color.Black;
            this.Btn.DoTranslate = true;
            this.Btn.DrawBottomBorder = false;
            this.Btn.DrawLeftBorder = false;
            this.Btn.DrawRightBorder = false;
            this.Btn.DrawTopBorder = false;
            this.Btn.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Btn.ForeColor = Color.PapayaWhip;
            this.Btn.HelpText = null;
            this.Btn.KeyText = null;
            this.Btn.Location = new Point(0, 13);
            this.Btn.Name = "Btn";
            this.Btn.LANDARABorderColor = Color.PapayaWhip;
            this.Btn.LANDARABorderStyle = BorderStyle.None;
            this.Btn.Size = new Size(0x11, 350);
            this.Btn.TabIndex = 4;
            this.Btn.TextAlign = ContentAlignment.MiddleCenter;
            this.Btn.Click += new EventHandler(this.Btn_Click);
            this.MonitoringListGraphs.BackColor = Color.FromArgb(0xac, 0x18, 0x18);
            this.MonitoringListGraphs.DoUpdate = false;
            this.MonitoringListGraphs.Location = new Point(6, 8);
            this.MonitoringListGraphs.Name = "MonitoringListGraphs";
            this.MonitoringListGraphs.Size = new Size(450, 0x242);
            this.MonitoringListGraphs.TabIndex = 0x21;
            this.MonitoringList.BackColor = Color.FromArgb(0xac, 0x18, 0x18);
            this.MonitoringList.DoUpdate = true;
            this.MonitoringList.Location = new Point(4, 8);
            this.MonitoringList.Name = "MonitoringList";
            this.MonitoringList.Size = new Size(0x1c7, 0x242);
            this.MonitoringList.TabIndex = 0x22;
            this.MonitoringList.Visible = false;
            this.MonitoringGraphs.BackColor = Color.FromArgb(0xae, 0x16, 0x16);
            this.MonitoringGraphs.DoUpdate = true;
            this.MonitoringGraphs.IsEnableHPan = false;
            this.MonitoringGraphs.IsEnableHZoom = false;
            this.MonitoringGraphs.IsEnableVPan = false;
            this.MonitoringGraphs.IsEnableVZoom = false;
            this.MonitoringGraphs.IsEnableWheelZoom = false;
            this.MonitoringGraphs.IsShowContextMenu = false;
            this.MonitoringGraphs.Location = new Point(6, 8);
            this.MonitoringGraphs.Name = "MonitoringGraphs";
            this.MonitoringGraphs.ScrollGrace = 0.0;
            this.MonitoringGraphs.ScrollMaxX = 0.0;
            this.MonitoringGraphs.ScrollMaxY = 0.0;
            this.MonitoringGraphs.ScrollMaxY2 = 0.0;
            this.MonitoringGraphs.ScrollMinX = 0.0;
            this.MonitoringGraphs.ScrollMinY = 0.0;
            this.MonitoringGraphs.ScrollMinY2 = 0.0;
            this.MonitoringGraphs.Size = new Size(450, 0x242);
            this.MonitoringGraphs.TabIndex = 0x23;
            base.AutoScaleDimensions = new SizeF(7f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0x8a, 0x11, 0x11);
            base.Controls.Add(this.Btn);
            base.Controls.Add(this.ContentPanel);
            this.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "MonitoringGroup";
            base.Size = new Size(0x1e5, 0x253);
            base.SizeChanged += new EventHandler(this.MonitoringGroup_SizeChanged);
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TopRightPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomLeftPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRightPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopLeftPicture)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
