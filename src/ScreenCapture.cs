/*
 * Copies the screen pixels inside a window's rectangle, which GetWindowRect reports in screen
 * coordinates, into a bitmap. Whatever is on screen there is captured, including overlapping
 * windows. A zero-sized rectangle makes the Bitmap constructor throw.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

public sealed class ScreenCapture {
	private struct NativeRect {
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	[DllImport("user32.dll")]
	private static extern IntPtr GetWindowRect(IntPtr p0, ref NativeRect p1);

	public ScreenCapture() {
	}

	public static Bitmap CaptureWindow(IntPtr hWnd) {
		NativeRect rect = default;
		GetWindowRect(hWnd, ref rect);
		Size size = new Size(rect.Right - rect.Left, rect.Bottom - rect.Top);
		var result = new Bitmap(size.Width, size.Height);
		using Graphics sourceGraphics = Graphics.FromImage(result);
		sourceGraphics.CopyFromScreen(new Point(rect.Left, rect.Top), new Point(0, 0), new Size(size.Width, size.Height));
		// The Graphics object is disposed on return, but the caller owns the returned bitmap and
		// must dispose it.
		return result;
	}

	public static void CaptureWindowToFile(IntPtr hWnd, string path) {
		NativeRect rect = default;
		GetWindowRect(hWnd, ref rect);
		Size size = new Size(rect.Right - rect.Left, rect.Bottom - rect.Top);
		using Bitmap bitmap = new Bitmap(size.Width, size.Height);
		using Graphics sourceGraphics = Graphics.FromImage(bitmap);
		sourceGraphics.CopyFromScreen(new Point(rect.Left, rect.Top), new Point(0, 0), new Size(size.Width, size.Height));
		// Always writes PNG data, whatever extension the path has.
		bitmap.Save(path, ImageFormat.Png);
	}
}
