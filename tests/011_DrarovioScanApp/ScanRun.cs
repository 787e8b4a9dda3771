using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Drarovio.ScanApp.Library;

namespace Tests.ScanApp
{
	/// <summary>The sheets the tests feed: a black bar at the top or the bottom, a red block, or nothing.</summary>
	enum Sheet { Top, Bottom, Red, Blank }

	/// <summary>
	/// What the scan application's tests share: a scratch folder as the working folder (the output
	/// folder is given relative to it, as an absolute one reads as a switch), pages in the
	/// toolkit's feeder folder, a fresh start (the start-up options are one per process), and
	/// answers to the message boxes the code shows.
	/// </summary>
	static class ScanRun
	{
		public static string Prepare(params Sheet[] sheets)
		{
			string root = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? Path.GetTempPath(), "scanrun-" + Guid.NewGuid().ToString("N"));
			string feeder = Path.Combine(root, "feeder");
			Directory.CreateDirectory(feeder);
			for (int i = 0; i < sheets.Length; i++)
			{
				using (Bitmap page = new Bitmap(200, 250))
				using (Graphics g = Graphics.FromImage(page))
				{
					page.SetResolution(100, 100);
					g.Clear(Color.White);
					if (sheets[i] == Sheet.Top) g.FillRectangle(Brushes.Black, 20, 10, 160, 60);
					if (sheets[i] == Sheet.Bottom) g.FillRectangle(Brushes.Black, 20, 180, 160, 60);
					if (sheets[i] == Sheet.Red) g.FillRectangle(Brushes.Red, 40, 60, 120, 120);
					page.Save(Path.Combine(feeder, string.Format("sheet{0:00}.png", i + 1)), ImageFormat.Png);
				}
			}
			Environment.SetEnvironmentVariable("DRAROVIO_FEEDER", feeder);
			Environment.CurrentDirectory = root;
			typeof(AppStartupOptions).GetField("m_AppStartupOptions", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			return root;
		}

		public static void Options(params string[] args)
		{
			AppStartupOptions.CreateSingletonInstance(new CommandLineParser(args));
		}

		/// <summary>What each page of the written file shows, e.g. "Top", "Red", "Bottom turned".</summary>
		public static List<string> Pages(string file)
		{
			List<string> pages = new List<string>();
			using (Image image = Image.FromFile(file))
			{
				int count = image.GetFrameCount(FrameDimension.Page);
				for (int i = 0; i < count; i++)
				{
					image.SelectActiveFrame(FrameDimension.Page, i);
					using (Bitmap page = new Bitmap(image))
					{
						pages.Add(Describe(page));
					}
				}
			}
			return pages;
		}

		/// <summary>
		/// Red, or where the black bar is; a quarter turn clockwise brings the top to the right.
		/// </summary>
		static string Describe(Bitmap page)
		{
			bool turned = page.Width > page.Height;
			bool red = false;
			long darkSum = 0, darkCount = 0;
			for (int y = 0; y < page.Height; y += 4)
			{
				for (int x = 0; x < page.Width; x += 4)
				{
					Color c = page.GetPixel(x, y);
					if (c.R > 150 && c.G < 100)
					{
						red = true;
					}
					else if (c.GetBrightness() < 0.3)
					{
						darkSum += turned ? page.Width - 1 - x : y;
						darkCount++;
					}
				}
			}
			int length = turned ? page.Width : page.Height;
			string kind = red ? "Red" : darkCount == 0 ? "Blank" : darkSum / darkCount < length / 2 ? "Top" : "Bottom";
			return turned ? kind + " turned" : kind;
		}

		/// <summary>
		/// Answers every message box shown while the returned object lives, and keeps their
		/// captions; Dispose stops answering.
		/// </summary>
		public static BoxAnswers Answer(DialogResult answer)
		{
			return new BoxAnswers(answer);
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static Button FindButton(Control parent, string text)
		{
			foreach (Control c in parent.Controls)
			{
				Button found = c is Button && c.Text == text ? (Button)c : FindButton(c, text);
				if (found != null) return found;
			}
			return null;
		}
	}

	sealed class BoxAnswers : IDisposable
	{
		private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
		public readonly List<string> Captions = new List<string>();

		public BoxAnswers(DialogResult answer)
		{
			m_Timer.Interval = 100;
			m_Timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.GetType().Name == "MessageBoxForm" && form.Visible)
					{
						Captions.Add(form.Text);
						form.DialogResult = answer;
						return;
					}
				}
			};
			m_Timer.Start();
		}

		public void Dispose()
		{
			m_Timer.Stop();
			m_Timer.Dispose();
		}
	}
}
