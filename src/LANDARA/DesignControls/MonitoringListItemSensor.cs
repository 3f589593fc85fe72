/*
 * One row in the monitoring list for a single sensor, showing its custom name, current value,
 * minimum and maximum reading, each in a bordered label. The sensor constructor fills the row and
 * subscribes to SensorRefresh, whose handler repopulates the row on the UI thread. Unsubscribe
 * detaches the row again, and until then the sensor keeps a reference to it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace LANDARA.DesignControls
{
	public class MonitoringListItemSensor : MonitoringListItem
	{
		private LANDARA.Monito.Sensor _sensor;

		/// <summary>
		/// Leaves the labels unfilled and the sensor null, so Unsubscribe does nothing for such a
		/// row.
		/// </summary>
		public MonitoringListItemSensor()
		{
		}

		public MonitoringListItemSensor (Monito.Sensor s)
		{
			// set border colors
			TitleLabel.LANDARABorderColor = Color.Black;
			TitleLabel.DrawLeftBorder = true;

			ValueLabel.LANDARABorderColor = Color.Black;
			ValueLabel.DrawLeftBorder = true;

			MinLabel.LANDARABorderColor = Color.Black;
			MinLabel.DrawLeftBorder = true;

			MaxLabel.LANDARABorderColor = Color.Black;
			MaxLabel.DrawLeftBorder = true;
			MaxLabel.DrawRightBorder = true;

			_sensor = s;
			_Populate(s);
			s.SensorRefresh += new LANDARA.Monito.SensorRefreshEventHandler(Refresh);
		}

		public virtual int ItemWidth
		{
			get { return 455;  }
		}

		/// <summary>
		/// The getter reads only the title label, while the setter applies the value to all four
		/// labels.
		/// </summary>
		public bool DrawBottomBorder
		{
			get {
				return TitleLabel.DrawBottomBorder;
			}
			set {
				TitleLabel.DrawBottomBorder = value;
				ValueLabel.DrawBottomBorder = value;
				MinLabel.DrawBottomBorder = value;
				MaxLabel.DrawBottomBorder = value;
			}
		}

		private delegate void RefreshCallback(Object source, EventArgs e);

		private void Refresh(Object source, EventArgs e)
		{
			// The refresh event can arrive on another thread; Invoke reruns this method on the
			// thread that owns the labels and waits for it to finish.
			if (TitleLabel.InvokeRequired) {
				RefreshCallback d = new RefreshCallback(this.Refresh);
				this.Invoke(d, new object[] { source, e });
			} else {
				LANDARA.Monito.Sensor s;

				// Make sure it still exists
				try {
					s = (LANDARA.Monito.Sensor)source;
				} catch (Exception) {
					return;
				}

				_Populate(s);
			}
		}

		protected virtual void _Populate(LANDARA.Monito.Sensor sensor)
		{
			TitleLabel.Text = sensor.CustomName;
			ValueLabel.Text = sensor.StringValueExt;
			MinLabel.Text = sensor.FormatValue(sensor.Readings.Min, true);
			MaxLabel.Text = sensor.FormatValue(sensor.Readings.Max, true);
		}

		public void Unsubscribe()
		{
			if (_sensor != null)
				_sensor.SensorRefresh -= new LANDARA.Monito.SensorRefreshEventHandler(Refresh);
		}
	}
}
