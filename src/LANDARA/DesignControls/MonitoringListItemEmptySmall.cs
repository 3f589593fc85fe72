/*
 * Empty list row in the narrow layout: the constructor switches to small columns, and ItemWidth
 * reports a fixed 245 pixels.
 */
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
            UseSmallColumns();
		}
		public override int ItemWidth
		{
			get
			{
				return 245;
			}
		}

	}
}
