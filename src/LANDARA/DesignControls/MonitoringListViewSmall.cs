/*
 * Builds the compact monitoring list by overriding the base list view's factory hooks so each item
 * it creates is a small variant, and skips configuration for an unknown sensor class.
 */
namespace LANDARA.DesignControls {
    using System.Windows.Forms;

    using LANDARA.Monito;

    public class MonitoringListViewSmall : MonitoringListView {

        public SensorClass SensorClassToPlot;

        protected override void Configure(SensorClass sClass) {
            if (sClass == SensorClass.Unknown) return;
            base.Configure(sClass);
        }

        protected override void _AddSensorItem(Sensor s, int index) {
            // Colours cycle through Global.GraphLineColor by index, so with five colours sensor 5
            // reuses the colour of sensor 0.
            _AddSensorItemHelper(s, Global.GraphLineColor[index % Global.GraphLineColor.Length]);
        }

        protected override MonitoringListItemSensor _GetNewSensorItem(Sensor s) {
            return new MonitoringListItemSensorSmall(s);
        }

        protected override MonitoringListItemEmpty _GetNewEmptyItem() {
            return new MonitoringListItemEmptySmall();
        }

        protected override MonitoringListItemTitle _GetNewTitleItem() {
            return new MonitoringListItemTitleSmall();
        }
    }
}
