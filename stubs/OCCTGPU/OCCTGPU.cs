// Stand-in for the GPU 3D worker (bin\GPU3D\OCCTGPU.exe, started as a renamed copy). It reads resolution,
// full screen and shader complexity from the shared memory block "OCCTGPU3DShMem" (a file of that name in the
// temp folder), draws moving shapes in a window of that size with GDI+ (complexity = shapes per frame x 20),
// and writes Status 0 (running, 1 means starting), the frames per second of the last second, and NumErrors:
// each frame is drawn twice into two bitmaps that must match. It runs until its window closes or it is killed.
// The environment variable OCCTGPU_FAULT_AFTER=k draws the second bitmap of each frame differently from second k
// on, so that the frames stop matching.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Windows.Forms;

static class OCCTGPU
{
    const int Status = 0, ResX = 4, ResY = 6, FullScreen = 12, ShComp = 14, NumErrors = 16, FPS = 18, Size = 20;

    static void Main()
    {
        FileStream stream = new FileStream(Path.Combine(Path.GetTempPath(), "OCCTGPU3DShMem"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        MemoryMappedViewAccessor view = MemoryMappedFile.CreateFromFile(stream, null, Size, MemoryMappedFileAccess.ReadWrite, null, HandleInheritability.None, false).CreateViewAccessor(0, Size);
        Form form = new Form();
        form.Text = "GPU 3D";
        form.ClientSize = new Size(Math.Max(64, (int)view.ReadUInt16(ResX)), Math.Max(48, (int)view.ReadUInt16(ResY)));
        if (view.ReadUInt16(FullScreen) == 1)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.WindowState = FormWindowState.Maximized;
        }
        int shapes = Math.Max(1, (int)view.ReadUInt16(ShComp)) * 20, frames = 0, errors = 0, seconds = 0, faultAfter;
        int.TryParse(Environment.GetEnvironmentVariable("OCCTGPU_FAULT_AFTER"), out faultAfter);
        Stopwatch clock = Stopwatch.StartNew();
        Timer timer = new Timer { Interval = 1 };
        timer.Tick += (s, e) =>
        {
            Bitmap first = Frame(form.ClientSize, shapes, frames), second = Frame(form.ClientSize, shapes, faultAfter > 0 && seconds >= faultAfter ? frames + 1 : frames);
            if (!Same(first, second)) errors++;
            using (Graphics g = form.CreateGraphics()) g.DrawImageUnscaled(first, 0, 0);
            first.Dispose();
            second.Dispose();
            frames++;
            if (clock.ElapsedMilliseconds >= 1000)
            {
                view.Write(FPS, (ushort)(frames * 1000 / clock.ElapsedMilliseconds));
                view.Write(NumErrors, (ushort)errors);
                view.Write(Status, (ushort)0);
                frames = 0;
                seconds++;
                clock.Restart();
            }
        };
        timer.Start();
        Application.Run(form);
    }

    static Bitmap Frame(Size size, int shapes, int frame)
    {
        Bitmap bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.Black);
            for (int i = 0; i < shapes; i++)
            {
                double a = (frame + i * 7) * 0.05;
                int x = (int)((Math.Sin(a) + 1) * bitmap.Width / 2), y = (int)((Math.Cos(a * 1.3) + 1) * bitmap.Height / 2);
                using (Brush brush = new SolidBrush(Color.FromArgb(255, (i * 40) % 256, (i * 90) % 256, (frame * 5) % 256)))
                    g.FillEllipse(brush, x - 20, y - 20, 40, 40);
            }
        }
        return bitmap;
    }

    static bool Same(Bitmap first, Bitmap second)
    {
        for (int y = 0; y < first.Height; y += 16)
            for (int x = 0; x < first.Width; x += 16)
                if (first.GetPixel(x, y) != second.GetPixel(x, y)) return false;
        return true;
    }
}
