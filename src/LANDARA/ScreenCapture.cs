using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANDARA
{
    /// <summary>
    /// Copies screen areas into bitmaps: a window, a rectangle, or the smallest rectangle that holds two
    /// windows. Windows are found by handle among this program's forms.
    /// </summary>
    public class ScreenCapture
    {
        public Image CaptureWindow(IntPtr handle)
        {
            return CaptureScreenRegion(Control.FromHandle(handle).Bounds);
        }

        public Image CaptureScreenRegion(Rectangle region)
        {
            Bitmap bitmap = new Bitmap(region.Width, region.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(region.Location, Point.Empty, region.Size);
            }
            return bitmap;
        }

        public Image Capture2Window(IntPtr handle1, IntPtr handle2)
        {
            return CaptureScreenRegion(Rectangle.Union(Control.FromHandle(handle1).Bounds, Control.FromHandle(handle2).Bounds));
        }
    }
}
