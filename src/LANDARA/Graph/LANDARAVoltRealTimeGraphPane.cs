/*
 * Graph pane for voltage readings, titled with the translated word "Volt" followed by a volt unit.
 */
using ZedGraph;
using LANDARA.Translation;

namespace LANDARA.Graph
{
    public class LANDARAVoltRealTimeGraphPane : LANDARARealTimeGraphPane
    {
        public LANDARAVoltRealTimeGraphPane()
        {
            SetPaneTitle();
        }
        public override void SetPaneTitle()
        {
            _paneTitle.Text = Translator.Instance._( "Volt" ) + " [V]";
        }
    }
}
