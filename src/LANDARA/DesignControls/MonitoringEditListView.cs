/*
 * A list editor for sensors: a fixed title row sits on top, and a scrolling panel below it holds a
 * pool of alternately coloured edit rows. The constructor pre-creates 30 hidden rows. BeginEdit
 * binds one row to each entry of SensorDataSource, adding rows when the pool is too small, then
 * shows them. A custom scrollbar drives the panel's scroll position and is shown only when the
 * rows overflow the panel. Clear hides every row, and EndEdit is passed to every pooled row.
 */
using LANDARA.Monito;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANDARA.DesignControls
{
    public class MonitoringEditListView : UserControl
    {
        /// <summary>
        /// Pool of edit rows. Rows are reused across edits and never removed, so the pool only
        /// grows.
        /// </summary>
        private List<MonitoringEditListItem> _items = new List<MonitoringEditListItem>();
        private Color _titleColor = Color.FromArgb(150, 0x11, 0x11);
        private Color _firstColor = Color.FromArgb(0x60, 0x18, 0x18);
        private Color _secondColor = Color.FromArgb(0x8a, 0x11, 0x11);
        private IContainer components;
        private Panel MainPanel;
        private CustomScrollbar ScrollBar;
        /// <summary>
        /// When this is null, BeginEdit does nothing.
        /// </summary>
        public SensorList SensorDataSource;

        public MonitoringEditListView()
        {
            this.InitializeComponent();
            MonitoringEditListTitleItem title = new MonitoringEditListTitleItem {
                Top = 0,
                Left = 0,
                BackColor = this._titleColor
            };
            this.Controls.Add(title);
            title.Parent = this;
            // The panel and scrollbar start just below the title row, so the title stays fixed
            // while the rows scroll.
            this.MainPanel.Top = title.Height;
            this.ScrollBar.Top = this.MainPanel.Top;
            this.MainPanel.Height = this.Height - this.MainPanel.Top;
            this.ScrollBar.Height = this.MainPanel.Height;
            for (int i = 0; i < 30; i++)
            {
                this._AddEditItem();
            }
        }

        /// <summary>
        /// Rows are stacked by pool index, so index 3 sits at 3 × row height. Odd indices get
        /// _firstColor and even ones get _secondColor: index 0 is _secondColor, index 1 is
        /// _firstColor. New rows stay hidden until BeginEdit binds a sensor to them.
        /// </summary>
        private void _AddEditItem()
        {
            MonitoringEditListItem item = new MonitoringEditListItem();
            item.Top = this._items.Count * item.Height;
            item.Left = 0;
            if ((this._items.Count % 2) == 1)
            {
                item.BackColor = this._firstColor;
            }
            else
            {
                item.BackColor = this._secondColor;
            }
            this._items.Add(item);
            this.MainPanel.Controls.Add(item);
            item.Parent = this.MainPanel;
            item.Visible = false;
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(MonitoringEditListView));
            this.MainPanel = new Panel();
            this.ScrollBar = new CustomScrollbar();
            base.SuspendLayout();
            this.MainPanel.AutoScroll = true;
            this.MainPanel.Location = new Point(0, 0x2f);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new Size(0x27a, 0x1a0);
            this.MainPanel.TabIndex = 0;
            this.ScrollBar.ChannelColor = Color.FromArgb(0x95, 15, 15);
            this.ScrollBar.DownArrowImage = (Image) manager.GetObject("ScrollBar.DownArrowImage");
            this.ScrollBar.LargeChange = 10;
            this.ScrollBar.Location = new Point(0x277, 0);
            this.ScrollBar.Maximum = 100;
            this.ScrollBar.Minimum = 0;
            this.ScrollBar.MinimumSize = new Size(15, 0x5c);
            this.ScrollBar.Name = "ScrollBar";
            this.ScrollBar.Size = new Size(15, 0x1cf);
            this.ScrollBar.SmallChange = 1;
            this.ScrollBar.TabIndex = 1;
            this.ScrollBar.ThumbBottomImage = (Image) manager.GetObject("ScrollBar.ThumbBottomImage");
            this.ScrollBar.ThumbBottomSpanImage = (Image) manager.GetObject("ScrollBar.ThumbBottomSpanImage");
            this.ScrollBar.ThumbMiddleImage = (Image) manager.GetObject("ScrollBar.ThumbMiddleImage");
            this.ScrollBar.ThumbTopImage = (Image) manager.GetObject("ScrollBar.ThumbTopImage");
            this.ScrollBar.ThumbTopSpanImage = (Image) manager.GetObject("ScrollBar.ThumbTopSpanImage");
            this.ScrollBar.UpArrowImage = (Image) manager.GetObject("ScrollBar.UpArrowImage");
            this.ScrollBar.Value = 0;
            this.ScrollBar.Scroll += new EventHandler(this.ScrollBar_Scroll);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0x8a, 0x11, 0x11);
            base.Controls.Add(this.ScrollBar);
            base.Controls.Add(this.MainPanel);
            base.Name = "MonitoringEditListView";
            base.Size = new Size(0x285, 0x1cf);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Keeps the panel filling the space under the title row at full width, with the scrollbar
        /// the same height, whenever the control is resized.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.MainPanel.Height = this.Height - this.MainPanel.Top;
            this.ScrollBar.Height = this.MainPanel.Height;
            this.MainPanel.Width = this.Width;
            this.ScrollBar.Top = this.MainPanel.Top;
            base.OnResize(e);
        }

        public void Clear()
        {
            foreach (MonitoringEditListItem item in this._items)
            {
                item.Visible = false;
            }
        }

        /// <summary>
        /// Rows past the sensor count keep whatever visibility they had, so call Clear first to
        /// hide rows left over from a longer list.
        /// </summary>
        public void BeginEdit()
        {
            if (this.SensorDataSource != null)
            {
                for (int i = 0; i < this.SensorDataSource.Count; i++)
                {
                    if (i >= this._items.Count)
                    {
                        this._AddEditItem();
                    }
                    this._items[i].SensorToEdit = this.SensorDataSource[i];
                    this._items[i].Visible = true;
                }
                // DisplayRectangle is the panel's scrollable content size. If that fits inside the
                // panel, no scrolling is needed.
                if (this.MainPanel.Height >= this.MainPanel.DisplayRectangle.Height)
                {
                    this.ScrollBar.Visible = false;
                }
                else
                {
                    this.ScrollBar.Visible = true;
                    this.ScrollBar.Minimum = 0;
                    this.ScrollBar.Maximum = this.MainPanel.DisplayRectangle.Height + 1;
                    // Integer division here: with content 900, panel 400 and scrollbar 400,
                    // Maximum is 901 and LargeChange is 901 / 400 + 400 = 402.
                    this.ScrollBar.LargeChange = (this.ScrollBar.Maximum / this.ScrollBar.Height) + this.MainPanel.Height;
                    this.ScrollBar.SmallChange = 15;
                    // WinForms reports AutoScrollPosition.Y as zero or negative, so the absolute
                    // value gives a scrollbar offset.
                    this.ScrollBar.Value = Math.Abs(this.MainPanel.AutoScrollPosition.Y);
                }
                // Row BeginEdit runs only after every row is bound and the scrollbar is set, and
                // only for rows that have a sensor.
                for (int i = 0; i < this.SensorDataSource.Count; i++)
                {
                    this._items[i].BeginEdit();
                }
            }
        }

        public void EndEdit()
        {
            foreach (MonitoringEditListItem item in this._items)
            {
                item.EndEdit();
            }
        }

        /// <summary>
        /// Assigning a positive Y scrolls the panel down by that many pixels. DoEvents pumps
        /// pending messages so the panel repaints while the thumb is dragged.
        /// </summary>
        private void ScrollBar_Scroll(object sender, EventArgs e)
        {
            this.MainPanel.AutoScrollPosition = new Point(0, this.ScrollBar.Value);
            this.ScrollBar.Invalidate();
            Application.DoEvents();
        }
    }
}
