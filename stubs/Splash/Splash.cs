// Stand-in for the splash program that LANDARA embeds (SplashResource.Splash) and runs while it starts:
// a blank borderless window in the middle of the screen, shown until the host stops the process.
using System.Drawing;
using System.Windows.Forms;

static class Splash
{
    static void Main()
    {
        Form form = new Form();
        form.FormBorderStyle = FormBorderStyle.None;
        form.StartPosition = FormStartPosition.CenterScreen;
        form.Size = new Size(400, 200);
        form.BackColor = Color.FromArgb(138, 17, 17);
        form.ShowInTaskbar = false;
        form.TopMost = true;
        Application.Run(form);
    }
}
