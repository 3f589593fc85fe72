/*
 * Edits one sensor's settings in a single row: custom name, watched maximum and minimum alert
 * thresholds, and a real-time plot flag, beside labels showing its name and current value. A
 * caller assigns SensorToEdit, calls BeginEdit to copy the sensor into the controls, and later
 * calls EndEdit to write them back. Both do nothing while no sensor is assigned. Each threshold
 * checkbox enables its integer box and reloads it from the sensor when ticked.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

namespace LANDARA.DesignControls
{
    public class MonitoringEditListItem : UserControl
    {
        private IContainer components;
        protected LANDARALabel NameLbl;
        protected LANDARALabel ValueLbl;
        protected LANDARALabel CustomNameLbl;
        protected LANDARALabel MaxValueLbl;
        protected LANDARALabel MinValueLbl;
        protected LANDARALabel RealTimeLbl;
        protected TextBox SensorNameTextBox;
        protected IntTextBox SensorMaxValueIntTextBox;
        protected LANDARACheckBox SensorMaxValueCheckBox;
        protected LANDARACheckBox SensorRealTimeCheckBox;
        protected IntTextBox SensorMinValueIntTextBox;
        protected LANDARACheckBox SensorMinValueCheckBox;

        /// <summary>
        /// Shared by BeginEdit, EndEdit and both checkbox handlers. The handlers read its
        /// thresholds, so it must be set before a box is ticked.
        /// </summary>
        private LANDARA.Monito.Sensor _sensor;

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
            this.SensorNameTextBox = new System.Windows.Forms.TextBox();
            this.SensorMinValueIntTextBox = new IntTextBox();
            this.SensorRealTimeCheckBox = new LANDARACheckBox();
            this.SensorMinValueCheckBox = new LANDARACheckBox();
            this.SensorMaxValueCheckBox = new LANDARACheckBox();
            this.SensorMaxValueIntTextBox = new IntTextBox();
            this.RealTimeLbl = new LANDARALabel();
            this.MinValueLbl = new LANDARALabel();
            this.MaxValueLbl = new LANDARALabel();
            this.CustomNameLbl = new LANDARALabel();
            this.ValueLbl = new LANDARALabel();
            this.NameLbl = new LANDARALabel();
            this.SuspendLayout();
            // 
            // SensorNameTextBox
            // 
            this.SensorNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SensorNameTextBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SensorNameTextBox.Location = new System.Drawing.Point(205, 1);
            this.SensorNameTextBox.Name = "SensorNameTextBox";
            this.SensorNameTextBox.Size = new System.Drawing.Size(110, 21);
            this.SensorNameTextBox.TabIndex = 11;
            this.SensorNameTextBox.WordWrap = false;
            // 
            // SensorMinValueIntTextBox
            // 
            this.SensorMinValueIntTextBox.BackColor = System.Drawing.Color.White;
            this.SensorMinValueIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SensorMinValueIntTextBox.DefaultValue = 50;
            this.SensorMinValueIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.SensorMinValueIntTextBox.HelpText = null;
            this.SensorMinValueIntTextBox.Location = new System.Drawing.Point(455, 1);
            this.SensorMinValueIntTextBox.MaxValue = 100;
            this.SensorMinValueIntTextBox.MinValue = 0;
            this.SensorMinValueIntTextBox.Name = "SensorMinValueIntTextBox";
            this.SensorMinValueIntTextBox.ParsedValue = 0;
            this.SensorMinValueIntTextBox.Size = new System.Drawing.Size(90, 21);
            this.SensorMinValueIntTextBox.TabIndex = 16;
            // 
            // SensorRealTimeCheckBox
            // 
            this.SensorRealTimeCheckBox.BackColor = System.Drawing.Color.White;
            this.SensorRealTimeCheckBox.DoTranslate = true;
            this.SensorRealTimeCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SensorRealTimeCheckBox.ForeColor = System.Drawing.Color.Black;
            this.SensorRealTimeCheckBox.HelpText = null;
            this.SensorRealTimeCheckBox.KeyText = null;
            this.SensorRealTimeCheckBox.Location = new System.Drawing.Point(585, 6);
            this.SensorRealTimeCheckBox.Name = "SensorRealTimeCheckBox";
            this.SensorRealTimeCheckBox.Size = new System.Drawing.Size(11, 11);
            this.SensorRealTimeCheckBox.TabIndex = 15;
            this.SensorRealTimeCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.SensorRealTimeCheckBox.UseVisualStyleBackColor = false;
            // 
            // SensorMinValueCheckBox
            // 
            this.SensorMinValueCheckBox.BackColor = System.Drawing.Color.White;
            this.SensorMinValueCheckBox.DoTranslate = true;
            this.SensorMinValueCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SensorMinValueCheckBox.ForeColor = System.Drawing.Color.Black;
            this.SensorMinValueCheckBox.HelpText = null;
            this.SensorMinValueCheckBox.KeyText = null;
            this.SensorMinValueCheckBox.Location = new System.Drawing.Point(440, 6);
            this.SensorMinValueCheckBox.Name = "SensorMinValueCheckBox";
            this.SensorMinValueCheckBox.Size = new System.Drawing.Size(11, 11);
            this.SensorMinValueCheckBox.TabIndex = 14;
            this.SensorMinValueCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.SensorMinValueCheckBox.UseVisualStyleBackColor = false;
            this.SensorMinValueCheckBox.CheckedChanged += new System.EventHandler(this.SensorMinValueCheckBox_CheckedChanged);
            // 
            // SensorMaxValueCheckBox
            // 
            this.SensorMaxValueCheckBox.BackColor = System.Drawing.Color.White;
            this.SensorMaxValueCheckBox.DoTranslate = true;
            this.SensorMaxValueCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SensorMaxValueCheckBox.ForeColor = System.Drawing.Color.Black;
            this.SensorMaxValueCheckBox.HelpText = null;
            this.SensorMaxValueCheckBox.KeyText = null;
            this.SensorMaxValueCheckBox.Location = new System.Drawing.Point(325, 6);
            this.SensorMaxValueCheckBox.Name = "SensorMaxValueCheckBox";
            this.SensorMaxValueCheckBox.Size = new System.Drawing.Size(11, 11);
            this.SensorMaxValueCheckBox.TabIndex = 13;
            this.SensorMaxValueCheckBox.TextColor = System.Drawing.Color.PapayaWhip;
            this.SensorMaxValueCheckBox.UseVisualStyleBackColor = false;
            this.SensorMaxValueCheckBox.CheckedChanged += new System.EventHandler(this.SensorMaxValueCheckBox_CheckedChanged);
            // 
            // SensorMaxValueIntTextBox
            // 
            this.SensorMaxValueIntTextBox.BackColor = System.Drawing.Color.White;
            this.SensorMaxValueIntTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SensorMaxValueIntTextBox.DefaultValue = 85;
            this.SensorMaxValueIntTextBox.ForeColor = System.Drawing.Color.Black;
            this.SensorMaxValueIntTextBox.HelpText = null;
            this.SensorMaxValueIntTextBox.Location = new System.Drawing.Point(340, 1);
            this.SensorMaxValueIntTextBox.MaxValue = 10000;
            this.SensorMaxValueIntTextBox.MinValue = 0;
            this.SensorMaxValueIntTextBox.Name = "SensorMaxValueIntTextBox";
            this.SensorMaxValueIntTextBox.ParsedValue = 0;
            this.SensorMaxValueIntTextBox.Size = new System.Drawing.Size(90, 21);
            this.SensorMaxValueIntTextBox.TabIndex = 12;
            // 
            // RealTimeLbl
            // 
            this.RealTimeLbl.DoTranslate = false;
            this.RealTimeLbl.DrawBottomBorder = true;
            this.RealTimeLbl.DrawLeftBorder = false;
            this.RealTimeLbl.DrawRightBorder = true;
            this.RealTimeLbl.DrawTopBorder = false;
            this.RealTimeLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RealTimeLbl.ForeColor = System.Drawing.Color.PapayaWhip;
            this.RealTimeLbl.HelpText = null;
            this.RealTimeLbl.KeyText = null;
            this.RealTimeLbl.Location = new System.Drawing.Point(550, 0);
            this.RealTimeLbl.Name = "RealTimeLbl";
            this.RealTimeLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.RealTimeLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RealTimeLbl.Size = new System.Drawing.Size(80, 23);
            this.RealTimeLbl.TabIndex = 10;
            this.RealTimeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MinValueLbl
            // 
            this.MinValueLbl.DoTranslate = false;
            this.MinValueLbl.DrawBottomBorder = true;
            this.MinValueLbl.DrawLeftBorder = false;
            this.MinValueLbl.DrawRightBorder = true;
            this.MinValueLbl.DrawTopBorder = false;
            this.MinValueLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinValueLbl.ForeColor = System.Drawing.Color.PapayaWhip;
            this.MinValueLbl.HelpText = null;
            this.MinValueLbl.KeyText = null;
            this.MinValueLbl.Location = new System.Drawing.Point(435, 0);
            this.MinValueLbl.Name = "MinValueLbl";
            this.MinValueLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.MinValueLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MinValueLbl.Size = new System.Drawing.Size(115, 23);
            this.MinValueLbl.TabIndex = 9;
            this.MinValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MaxValueLbl
            // 
            this.MaxValueLbl.DoTranslate = false;
            this.MaxValueLbl.DrawBottomBorder = true;
            this.MaxValueLbl.DrawLeftBorder = false;
            this.MaxValueLbl.DrawRightBorder = true;
            this.MaxValueLbl.DrawTopBorder = false;
            this.MaxValueLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaxValueLbl.ForeColor = System.Drawing.Color.PapayaWhip;
            this.MaxValueLbl.HelpText = null;
            this.MaxValueLbl.KeyText = null;
            this.MaxValueLbl.Location = new System.Drawing.Point(320, 0);
            this.MaxValueLbl.Name = "MaxValueLbl";
            this.MaxValueLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.MaxValueLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MaxValueLbl.Size = new System.Drawing.Size(115, 23);
            this.MaxValueLbl.TabIndex = 8;
            this.MaxValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CustomNameLbl
            // 
            this.CustomNameLbl.DoTranslate = false;
            this.CustomNameLbl.DrawBottomBorder = true;
            this.CustomNameLbl.DrawLeftBorder = false;
            this.CustomNameLbl.DrawRightBorder = true;
            this.CustomNameLbl.DrawTopBorder = false;
            this.CustomNameLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CustomNameLbl.ForeColor = System.Drawing.Color.PapayaWhip;
            this.CustomNameLbl.HelpText = null;
            this.CustomNameLbl.KeyText = null;
            this.CustomNameLbl.Location = new System.Drawing.Point(200, 0);
            this.CustomNameLbl.Name = "CustomNameLbl";
            this.CustomNameLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.CustomNameLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CustomNameLbl.Size = new System.Drawing.Size(120, 23);
            this.CustomNameLbl.TabIndex = 7;
            this.CustomNameLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ValueLbl
            // 
            this.ValueLbl.DoTranslate = false;
            this.ValueLbl.DrawBottomBorder = true;
            this.ValueLbl.DrawLeftBorder = false;
            this.ValueLbl.DrawRightBorder = true;
            this.ValueLbl.DrawTopBorder = false;
            this.ValueLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ValueLbl.ForeColor = System.Drawing.Color.PapayaWhip;
            this.ValueLbl.HelpText = null;
            this.ValueLbl.KeyText = null;
            this.ValueLbl.Location = new System.Drawing.Point(120, 0);
            this.ValueLbl.Name = "ValueLbl";
            this.ValueLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.ValueLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ValueLbl.Size = new System.Drawing.Size(80, 23);
            this.ValueLbl.TabIndex = 6;
            this.ValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NameLbl
            // 
            this.NameLbl.DoTranslate = false;
            this.NameLbl.DrawBottomBorder = true;
            this.NameLbl.DrawLeftBorder = true;
            this.NameLbl.DrawRightBorder = true;
            this.NameLbl.DrawTopBorder = false;
            this.NameLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NameLbl.ForeColor = System.Drawing.Color.PapayaWhip;
            this.NameLbl.HelpText = null;
            this.NameLbl.KeyText = null;
            this.NameLbl.Location = new System.Drawing.Point(0, 0);
            this.NameLbl.Name = "NameLbl";
            this.NameLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
            this.NameLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NameLbl.Size = new System.Drawing.Size(120, 23);
            this.NameLbl.TabIndex = 5;
            this.NameLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MonitoringEditListItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.Controls.Add(this.SensorMinValueIntTextBox);
            this.Controls.Add(this.SensorRealTimeCheckBox);
            this.Controls.Add(this.SensorMinValueCheckBox);
            this.Controls.Add(this.SensorMaxValueCheckBox);
            this.Controls.Add(this.SensorMaxValueIntTextBox);
            this.Controls.Add(this.SensorNameTextBox);
            this.Controls.Add(this.RealTimeLbl);
            this.Controls.Add(this.MinValueLbl);
            this.Controls.Add(this.MaxValueLbl);
            this.Controls.Add(this.CustomNameLbl);
            this.Controls.Add(this.ValueLbl);
            this.Controls.Add(this.NameLbl);
            this.Name = "MonitoringEditListItem";
            this.Size = new System.Drawing.Size(630, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Public functions


        /// <summary>
        /// Constructor
        /// </summary>
        public MonitoringEditListItem()
        {
            InitializeComponent();
        }

        public LANDARA.Monito.Sensor SensorToEdit
        {
            get { return _sensor; }
            set { _sensor = value; }
        }
        #endregion Public functions

        #region Private functions

        /// <summary>
        /// Ticking reloads the box from the sensor, which discards any typed but unsaved value, and
        /// moves focus there. Unticking disables the box and leaves its value as it is.
        /// </summary>
        private void SensorMaxValueCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SensorMaxValueCheckBox.Checked)
            {
                SensorMaxValueIntTextBox.IsEnabledAndEditStr = true;
                SensorMaxValueIntTextBox.ParsedValue = (int)SensorToEdit.MaxAlertValue;
                SensorMaxValueIntTextBox.Focus();
            }
            else
                this.SensorMaxValueIntTextBox.IsEnabledAndEditStr = false;

        }

        /// <summary>
        /// Works like the maximum handler, but for the minimum threshold box.
        /// </summary>
        private void SensorMinValueCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SensorMinValueCheckBox.Checked)
            {
                SensorMinValueIntTextBox.IsEnabledAndEditStr = true;
                SensorMinValueIntTextBox.ParsedValue = (int)SensorToEdit.MinAlertValue;
                SensorMinValueIntTextBox.Focus();
            }
            else
                this.SensorMinValueIntTextBox.IsEnabledAndEditStr = false;

        }


        /// <summary>
        /// Reset all edit controls to values of a new sensor
        /// </summary>
        public void BeginEdit()
        {
            // Without a sensor, the controls keep whatever they showed before.
            if (_sensor == null)
                return;

            NameLbl.Text = _sensor.Name;
            ValueLbl.Text = _sensor.StringValueExt;

            SensorNameTextBox.Text = this._sensor.CustomName;
            SensorMaxValueCheckBox.Checked = _sensor.WatchMaxAlertValue;
            // The int cast drops any fractional part of the stored threshold, so EndEdit writes
            // back the whole number.
            SensorMaxValueIntTextBox.ParsedValue = (int)_sensor.MaxAlertValue;
            SensorMaxValueIntTextBox.Enabled = _sensor.WatchMaxAlertValue;
            SensorMinValueCheckBox.Checked = _sensor.WatchMinAlertValue;
            SensorMinValueIntTextBox.ParsedValue = (int)_sensor.MinAlertValue;
            SensorMinValueIntTextBox.Enabled = _sensor.WatchMinAlertValue;
            SensorRealTimeCheckBox.Checked = _sensor.RealTimePlot;

            // Setting Checked raises CheckedChanged only when the value actually changes, so the
            // handlers are called directly to update the boxes even when the checked state is
            // unchanged.
            SensorMaxValueCheckBox_CheckedChanged(this, new EventArgs());
            SensorMinValueCheckBox_CheckedChanged(this, new EventArgs());
        }

        /// <summary>
        /// Store all edit controls in the sensor
        /// </summary>
        public void EndEdit()
        {
            if (_sensor == null)
                return;

            _sensor.CustomName = SensorNameTextBox.Text;
            _sensor.WatchMaxAlertValue = SensorMaxValueCheckBox.Checked;
            // An unticked threshold keeps its previously stored value, and only the watch flag is
            // cleared.
            if (SensorMaxValueCheckBox.Checked)
                _sensor.MaxAlertValue = SensorMaxValueIntTextBox.ParsedValue;

            _sensor.WatchMinAlertValue = SensorMinValueCheckBox.Checked;
            if (SensorMinValueCheckBox.Checked)
                _sensor.MinAlertValue = SensorMinValueIntTextBox.ParsedValue;

            _sensor.RealTimePlot = SensorRealTimeCheckBox.Checked;
        }
        #endregion Private functions

    }
}
