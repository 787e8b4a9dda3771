using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Drarovio.ScanApp.Library;

namespace Tests
{
	/// <summary>Scratch folders, page images and startup options for the scan tests.</summary>
	internal static class TestPages
	{
		internal static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "drarovio-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// A 170 x 220 pixel page at 100 dpi: white, with a block and bars of the ink (none for
		/// Color.Empty: a blank page).
		/// </summary>
		internal static string Write(string folder, string name, Color ink)
		{
			string path = Path.Combine(folder, name);
			using (Bitmap page = new Bitmap(170, 220, PixelFormat.Format24bppRgb))
			{
				page.SetResolution(100, 100);
				using (Graphics graphics = Graphics.FromImage(page))
				{
					graphics.Clear(Color.White);
					if (!ink.IsEmpty)
					{
						using (Brush brush = new SolidBrush(ink))
						{
							graphics.FillRectangle(brush, 20, 20, 130, 60);
							for (int y = 100; y < 200; y += 20) graphics.FillRectangle(brush, 20, y, 120, 8);
						}
					}
				}
				page.Save(path, ImageFormat.Png);
			}
			return path;
		}

		/// <summary>
		/// The folder as the scan application is given it: with backslashes, since a Linux path's
		/// leading '/' would read as a switch (MONO_IOMAP maps them back).
		/// </summary>
		internal static string AsSwitchValue(string folder)
		{
			return folder.Replace('/', '\\');
		}
	}

	/// <summary>Startup options parsed from a command line, as the scan application makes them.</summary>
	internal class StartupOptions : AppStartupOptions
	{
		internal StartupOptions(params string[] args)
			: base(new CommandLineParser(args))
		{
		}
	}
}
