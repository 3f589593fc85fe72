/*
 * Builds a vertical list of sensor rows inside a user control. Reconfigure clears the list, adds a
 * centred title, then adds one group of rows per sensor class in the order SysInfo, Temp, Volt,
 * Fan, with an empty spacer row between non-empty groups. Each new row's vertical position and
 * alternating background come from the number of child controls already present. Only sensor rows
 * are kept in _items, which Clear and Unsubscribe walk to detach them. Subclasses can swap in
 * other row types through the virtual _GetNew* factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANDARA.Monito;
using LANDARA.CPUZ;

namespace LANDARA.DesignControls
{
    public class MonitoringListView : UserControl, IMonitoringDisplayControl
    {
        #region Properties & Attributes

        private IContainer components = null;

        bool IMonitoringDisplayControl.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }


        // Do the realtime display should be updated
        private Boolean _doUpdate = true;
        public Boolean DoUpdate
        {
            get
            {
                return _doUpdate;
            }
            set
            {
                _doUpdate = value;
            }
        }

        // List items
        private List<MonitoringListItemSensor> _items = new List<MonitoringListItemSensor>();
        #endregion

        #region Private Members & Statics

        delegate void UpdateCallback(Sensor s);

        #endregion


        #region Constructor

        public MonitoringListView()
        {
            InitializeComponent();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MonitoringListView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MonitoringListView";
            this.ResumeLayout(false);
        }


        public void UpdateDisplay()
        {}

        public void CalcFontSize()
        {}

        public void Reconfigure()
        {
            // Free elements
            this.Clear();

            // TITLE HEADER
            this._AddTitleItem();

            // SENSORS
            this.Configure(SensorClass.SysInfo);
            this.Configure(SensorClass.Temp);
            this.Configure(SensorClass.Volt);
            this.Configure(SensorClass.Fan);
            
            
            // draw bottom border of last item
            if (_items.Count > 0)
            {
                // _items holds only sensor rows, so this marks the last sensor row whatever
                // spacers exist; with no sensors nothing is marked.
                _items[_items.Count-1].DrawBottomBorder = true;
            }
            
        }

        protected virtual void Configure (SensorClass sClass)
        {
            SensorList sList;

            // SysInfo sensors come from SysInfoWrapper, every other class from the active
            // monitoring plugin; both lists are filtered by class the same way.
            if (sClass == SensorClass.SysInfo)
            {
                sList = SysInfoWrapper.Instance .SysInfoSensors.GetRealTimePlotSensorsByClass(sClass);
            } else
            {
                sList = Monitoring.Instance.ActivePlugin.Sensors.GetRealTimePlotSensorsByClass(sClass);
            }

            if (sList.Count > 0)
            {
                // A spacer goes in only when an earlier group already added sensor rows, so the
                // list never starts with a gap and a class with no sensors adds nothing.
                if (_items.Count > 0)
                {
                    // add break
                    _AddEmptyItem();

                }

                // Add Sensors
                for (int i = 0; i < sList.Count; i++)
                {
                    _AddSensorItem(sList[i],i);
                }
            }
        }


        public void Clear()
        {
            // Must run before _items is emptied, because Unsubscribe walks _items; in the other
            // order the old rows would stay subscribed.
            Unsubscribe();

            _items.Clear();
            // Removes the title, spacers and sensor rows from the control without disposing them.
            this.Controls.Clear();
        }

        // getters
        protected virtual MonitoringListItemTitle _GetNewTitleItem()
        {
            return new MonitoringListItemTitle();
        }

        private void _AddTitleItem()
        {
            // After Clear the title is the first child, so the row positions below count it: they
            // start at y = 40, not y = 0.
            MonitoringListItemTitle item = _GetNewTitleItem();

            // list containing only one item : title
            item.Location = new Point((this.Width - item.ItemWidth) / 2, 0);

            item.BackColor = Color.FromArgb(138, 17, 17);
            item.ForeColor = Color.PapayaWhip;

            this.Controls.Add(item);
        }

        protected virtual MonitoringListItemSensor _GetNewSensorItem(Sensor s)
        {
            return new MonitoringListItemSensor(s);
        }

        /// <summary>
        /// index is ignored by this default; an override can use it, for example to pass a
        /// different text colour to _AddSensorItemHelper.
        /// </summary>
        protected virtual void _AddSensorItem(Sensor s, int index)
        {
            _AddSensorItemHelper(s, Color.PapayaWhip);
        }

        protected void _AddSensorItemHelper(Sensor s, Color foreColor)
        {
            MonitoringListItemSensor item = _GetNewSensorItem(s);

            // (Width - ItemWidth) / 2 centres the row, e.g. a 300-pixel control and a 200-pixel
            // item give x = 50. The first row after the title sees Count = 1 and lands at y = 40,
            // the next at 40 + Height, so every row must share one Height.
            item.Location = new Point((this.Width - item.ItemWidth) / 2, 40 + (this.Controls.Count - 1 ) * item.Height);

            // Count parity alternates the stripes: the first row after the title (Count 1) gets
            // 96,24,24, the next 138,17,17, and spacers take part in the alternation too.
            if (this.Controls.Count % 2 == 0)
            {
                item.BackColor = Color.FromArgb(138, 17, 17);
            }
            else
            {
                item.BackColor = Color.FromArgb(96, 24, 24);
            }

            item.ForeColor = foreColor;

            this.Controls.Add(item);
            _items.Add(item);
        }

        protected virtual MonitoringListItemEmpty _GetNewEmptyItem()
        {
            return new MonitoringListItemEmpty();
        }

        private void _AddEmptyItem()
        {
            MonitoringListItemEmpty item = _GetNewEmptyItem();

            // Spacers follow the same position and colour rules as sensor rows, so spacing and
            // stripes stay continuous across groups.
            item.Location = new Point((this.Width - item.ItemWidth) / 2, 40 + (this.Controls.Count - 1) * item.Height);

            if (this.Controls.Count % 2 == 0)
            {
                item.BackColor = Color.FromArgb(138, 17, 17);
            }
            else
            {
                item.BackColor = Color.FromArgb(96, 24, 24);
            }

            this.Controls.Add(item);
        }

        public void Unsubscribe()
        {
            foreach (MonitoringListItemSensor item in _items)
			{
                item.Unsubscribe();
			}
        }


    }
}
