using System.Windows.Forms;

namespace LANDARA.DesignControls
{
	/// <summary>
	/// Summary description for MonitoringListItemEmptySmall.
	/// </summary>
	public class MonitoringListItemEmptySmall : MonitoringListItemEmpty
	{
		public MonitoringListItemEmptySmall()
		{
            // Narrow columns, each one placed right after the previous
            TitleLabel.Width = 95;

            ValueLabel.Left = TitleLabel.Width;
            ValueLabel.Width = 50;

            MinLabel.Left = ValueLabel.Right;
            MinLabel.Width = 50;

            MaxLabel.Left = MinLabel.Right;
            MaxLabel.Width = 50;
		}
		/// <summary>
		/// This width matches the columns, 95 + 50 + 50 + 50 = 245, so changing a column width
		/// means changing it too.
		/// </summary>
		public override int ItemWidth
		{
			get
			{
				return 245;
			}
		}

	}
}
