/*
 * Turns an edit list row into a 40-pixel column header. The input boxes and check boxes are
 * hidden, and the six labels are stretched to the row height and given top borders, a bold font
 * and fixed key texts marked for translation.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LANDARA.DesignControls
{
	/// <summary>
	/// Summary description for MonitoringEditListTitleItem.
	/// </summary>
	public class MonitoringEditListTitleItem : MonitoringEditListItem
	{
		public MonitoringEditListTitleItem()
		{
			Height = 40;
			SensorNameTextBox.Visible = false;
			SensorMaxValueCheckBox.Visible = false;
			SensorMaxValueIntTextBox.Visible = false;
			SensorMinValueCheckBox.Visible = false;
			SensorMinValueIntTextBox.Visible = false;
			SensorRealTimeCheckBox.Visible = false;

			// The labels take the new 40-pixel height so they fill the taller header row.
			NameLbl.Height = Height;
			ValueLbl.Height = Height;
			CustomNameLbl.Height = Height;
			MaxValueLbl.Height = Height;
			MinValueLbl.Height = Height;
			RealTimeLbl.Height = Height;

			NameLbl.DoTranslate = true;
			ValueLbl.DoTranslate = true;
			CustomNameLbl.DoTranslate = true;
			MaxValueLbl.DoTranslate = true;
			MinValueLbl.DoTranslate = true;
			RealTimeLbl.DoTranslate = true;

			NameLbl.DrawTopBorder = true;
			ValueLbl.DrawTopBorder = true;
			CustomNameLbl.DrawTopBorder = true;
			MaxValueLbl.DrawTopBorder = true;
			MinValueLbl.DrawTopBorder = true;
			RealTimeLbl.DrawTopBorder = true;
            
            NameLbl.KeyText = "Sensor";
            ValueLbl.KeyText = "Value";
            CustomNameLbl.KeyText = "Custom Name";
            MaxValueLbl.KeyText = "Max";
            MinValueLbl.KeyText = "Min";
            RealTimeLbl.KeyText = "RealTime";

			// One bold Font, built from the name label's font, is shared by all six labels.
			Font newFont = new Font(NameLbl.Font, FontStyle.Bold);
			NameLbl.Font = newFont;
			ValueLbl.Font = newFont;
			CustomNameLbl.Font = newFont;
			MaxValueLbl.Font = newFont;
			MinValueLbl.Font = newFont;
			RealTimeLbl.Font = newFont;
		}
	}
}
