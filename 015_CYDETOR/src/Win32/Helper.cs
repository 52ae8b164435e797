using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.Win32
{
	/// <summary>
	/// Helpers over the operating system.
	/// </summary>
	public static class Helper
	{
		/// <summary>
		/// A picture of the whole primary screen.
		/// </summary>
		public static Bitmap CaptureScreen()
		{
			Rectangle bounds = Screen.PrimaryScreen.Bounds;
			Bitmap bmp = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics g = Graphics.FromImage(bmp))
				g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			return bmp;
		}

		public static bool Is64BitOperatingSystem()
		{
			return Environment.Is64BitOperatingSystem;
		}
	}
}
