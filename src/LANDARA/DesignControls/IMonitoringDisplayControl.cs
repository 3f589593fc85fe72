/*
 * Contract for monitoring display controls: refresh, reconfigure and font sizing, an update
 * switch, plus visibility, minimum size and location.
 */
using System.Drawing;

namespace LANDARA.DesignControls
{
    public interface IMonitoringDisplayControl
    {
        void UpdateDisplay();
        void Reconfigure();
        void CalcFontSize();
        bool DoUpdate { get; set; }

        bool Visible { get; set; }
        Size MinimumSize { get; }
        Point Location { get; }
    }
}
