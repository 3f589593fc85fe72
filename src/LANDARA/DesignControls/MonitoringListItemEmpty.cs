using System.Windows.Forms;
using System.Drawing;

namespace LANDARA.DesignControls
{
	/// <summary>
	/// This class will be used for every spot in a list of MonitoringListItems
	/// that has no ListItem associated to it.
	/// </summary>
	public class MonitoringListItemEmpty : MonitoringListItem
	{
		/// <summary>
		/// Filler row that uses the same borders as a sensor row, so empty slots line up with real
		/// rows and only the last column closes the right edge.
		/// </summary>
		public MonitoringListItemEmpty()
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

			// set empty
			TitleLabel.Text = "";
			ValueLabel.Text = "";
			MaxLabel.Text = "";
			MinLabel.Text = "";
		}

		public virtual int ItemWidth
		{
			get { return 455; }
		}
	}
}
