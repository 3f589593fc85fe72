/*
 * Graph pane for temperature readings, titled with the translated word "Temp" followed by a °C
 * unit.
 */
using ZedGraph;
using LANDARA.Translation;

namespace LANDARA.Graph
{
    public class LANDARATempRealTimeGraphPane : LANDARARealTimeGraphPane
    {
        public LANDARATempRealTimeGraphPane()
        {
            SetPaneTitle();
        }
        public override void SetPaneTitle()
        {
            _paneTitle.Text = Translator.Instance._("Temp") + " [°C]";
        }
    }
}
