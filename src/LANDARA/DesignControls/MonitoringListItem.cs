using System.Drawing;
using System.Windows.Forms;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// One row of the monitoring table: name, value, minimum and maximum columns.
    /// </summary>
    public class MonitoringListItem : UserControl
    {
        protected LANDARALabel TitleLabel;
        protected LANDARALabel ValueLabel;
        protected LANDARALabel MinLabel;
        protected LANDARALabel MaxLabel;

        public MonitoringListItem()
        {
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(455, 20);
            TitleLabel = _AddLabel(0, 155);
            ValueLabel = _AddLabel(155, 100);
            MinLabel = _AddLabel(255, 100);
            MaxLabel = _AddLabel(355, 100);
        }

        /// <summary>
        /// Narrow columns, each one placed right after the previous: the small title, sensor and empty rows.
        /// </summary>
        protected void UseSmallColumns()
        {
            TitleLabel.Width = 95;
            ValueLabel.Left = TitleLabel.Width;
            ValueLabel.Width = 50;
            MinLabel.Left = ValueLabel.Right;
            MinLabel.Width = 50;
            MaxLabel.Left = MinLabel.Right;
            MaxLabel.Width = 50;
        }

        private LANDARALabel _AddLabel(int left, int width)
        {
            LANDARALabel label = new LANDARALabel();
            label.DoTranslate = false;
            label.BackColor = Color.Transparent;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Location = new Point(left, 0);
            label.Size = new Size(width, 20);
            Controls.Add(label);
            return label;
        }
    }

    /// <summary>
    /// The header row of the monitoring table.
    /// </summary>
    public class MonitoringListItemTitle : MonitoringListItem
    {
        public MonitoringListItemTitle()
        {
            Height = 40;
            foreach (LANDARALabel label in new[] { TitleLabel, ValueLabel, MinLabel, MaxLabel })
            {
                label.Height = 40;
                label.DoTranslate = true;
                label.Font = new Font(Font, FontStyle.Bold);
            }
            TitleLabel.KeyText = "Sensor";
            ValueLabel.KeyText = "Value";
            MinLabel.KeyText = "Min";
            MaxLabel.KeyText = "Max";
        }

        public virtual int ItemWidth
        {
            get { return 455; }
        }
    }

    /// <summary>
    /// The header row with the narrow columns of MonitoringListItemEmptySmall.
    /// </summary>
    public class MonitoringListItemTitleSmall : MonitoringListItemTitle
    {
        public MonitoringListItemTitleSmall()
        {
            UseSmallColumns();
            Width = ItemWidth;
        }

        public override int ItemWidth
        {
            get { return 245; }
        }
    }

    /// <summary>
    /// A sensor row with the narrow columns of MonitoringListItemEmptySmall.
    /// </summary>
    public class MonitoringListItemSensorSmall : MonitoringListItemSensor
    {
        public MonitoringListItemSensorSmall(Monito.Sensor s) : base(s)
        {
            UseSmallColumns();
            Width = ItemWidth;
        }

        public override int ItemWidth
        {
            get { return 245; }
        }
    }
}
