/*
 * Watches each mouse-move message reaching the application and, when the packed cursor position in
 * LParam changes, tells the updater to stop fast blinking; returning false lets every message
 * continue to its control.
 */
namespace LANDARA {
    using System;
    using System.Windows.Forms;

    public class GlobalMouseFilter : IMessageFilter {
        const int WM_MOUSEMOVE = 0x0200;

        int _latestPosition;

        public bool PreFilterMessage(ref Message m) {
            if (m.Msg == WM_MOUSEMOVE && m.LParam != IntPtr.Zero) {
                int position = unchecked((int)m.LParam.ToInt64());
                if (position != _latestPosition) {
                    Updater.Instance.StopFastBlinking = true;
                    _latestPosition = position;
                }
            }
            return false;
        }
    }
}
