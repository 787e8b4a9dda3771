using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CONDORCENTRALLib;
using VRSUI;

namespace Tests.VRSUI
{
	/// <summary>
	/// Runs a session as the engine's host does: the engine stand-in over a sample page, new CVRSUI(),
	/// Initialize, Show(hint) on an STA thread. Each step runs in the window's message loop; a modal
	/// box that is open when a step is due is answered by the next of Answers, or else closed with
	/// OK and its texts kept in Dialogs. Each session starts from the engine's two sample profiles.
	/// </summary>
	class Session
	{
		public CondorSettingsClass Engine;
		public CVRSUI UI;
		public VRSUIForm Form;
		public List<string> Dialogs = new List<string>();
		public Queue<Action<Form>> Answers = new Queue<Action<Form>>();

		public static string SamplePage()
		{
			string folder = Environment.GetEnvironmentVariable("RUN_DIR") ?? Path.GetTempPath();
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "vrsui-page.png");
			using (Bitmap page = new Bitmap(300, 400))
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(System.Drawing.Color.White);
				// text-like bars in black and in a mid grey that the threshold decides on
				for (int y = 40; y < 360; y += 40)
					g.FillRectangle(y % 80 == 0 ? Brushes.Black : Brushes.Gray, 30, y, 240, 12);
				page.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			}
			return file;
		}

		public static Session Run(int hint, params Action<Session>[] steps)
		{
			return Run(3, null, hint, steps);
		}

		/// <summary>A session over a page scanned in outputMode (1 color, 2 grayscale, 3 bitonal);
		/// before runs after Initialize, before Show.</summary>
		public static Session Run(int outputMode, Action<Session> before, int hint, params Action<Session>[] steps)
		{
			Session s = new Session();
			File.Delete(Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? "run", "condor", "profiles.txt"));
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try
				{
					s.Engine = new CondorSettingsClass(SamplePage(), outputMode);
					s.UI = new CVRSUI();
					s.Engine.UpdateCallback = s.UI.Update;
					s.UI.Initialize(s.Engine);
					s.Form = Get<VRSUIForm>(s.UI, "form");
					if (before != null)
						before(s);
					// A timer does not tick again while its own Tick runs, so a second one answers the
					// modal boxes that a step opens, the topmost first.
					System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
					closer.Interval = 200;
					closer.Tick += delegate
					{
						for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
						{
							Form open = Application.OpenForms[i];
							// Only the session's own boxes: windows that other tests left open on
							// their threads are not this session's to answer.
							if (open != s.Form && open.Visible && open.Modal && !open.InvokeRequired)
							{
								s.Dialogs.Add(Texts(open));
								if (s.Answers.Count > 0)
								{
									s.Answers.Dequeue()(open);
									return;
								}
								open.DialogResult = DialogResult.OK;
								open.Close();
								return;
							}
						}
					};
					Queue<Action<Session>> todo = new Queue<Action<Session>>(steps);
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					timer.Interval = 300;
					timer.Tick += delegate
					{
						if (todo.Count == 0)
						{
							timer.Stop();
							if (s.Form.FormShowing)
								Application.ExitThread();
							return;
						}
						try
						{
							todo.Dequeue()(s);
						}
						catch (Exception e)
						{
							failure = e;
							todo.Clear();
						}
					};
					closer.Start();
					timer.Start();
					s.UI.Show(false, hint);
					timer.Stop();
					closer.Stop();
					s.UI.Terminate();
				}
				catch (Exception e)
				{
					failure = e;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			if (!thread.Join(60000))
				throw new TimeoutException("the session did not end");
			if (failure != null)
				throw new Exception("session step failed", failure);
			return s;
		}

		static string Texts(Control c)
		{
			string text = c.Text;
			foreach (Control child in c.Controls)
				text += " " + Texts(child);
			return text;
		}

		public static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public T Get<T>(string name)
		{
			return Get<T>(Form, name);
		}

		public void Click(string button)
		{
			Get<Button>(button).PerformClick();
		}

		public void Menu(string item)
		{
			Get<MenuItem>(item).PerformClick();
		}

		public int Setting(eCondor_SettingID id)
		{
			return Convert.ToInt32(Engine.GetSetting(id, 0, 0));
		}
	}
}
