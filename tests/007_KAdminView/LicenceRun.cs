using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Licence
{
	/// <summary>
	/// A run of the licence suite as ./run.sh sets it up: a run folder of its own for the licence
	/// API stand-in (state file, installation info file, what the browser and help viewer
	/// stand-ins were asked to open), those stand-ins on PATH, an install folder of its own, and
	/// the activation web service stand-in on 127.0.0.1:18081 (tests/App.config points ActServer
	/// at it). Dispose restores the environment and releases the single-instance locks.
	/// </summary>
	internal sealed class LicenceRun : IDisposable
	{
		internal static readonly string Bin = Path.GetDirectoryName(typeof(LicenceRun).Assembly.Location);
		internal static readonly string Root = Path.GetDirectoryName(Bin);
		static Process server;

		internal readonly string Dir;
		internal readonly string InstallDir;
		readonly Dictionary<string, string> saved = new Dictionary<string, string>();

		internal LicenceRun()
		{
			Dir = Path.Combine(Path.GetTempPath(), "licence-" + Guid.NewGuid().ToString("N"));
			InstallDir = Path.Combine(Dir, "install");
			Directory.CreateDirectory(Path.Combine(InstallDir, "bin"));
			string stubs = Path.Combine(Root, "stubs", "path");
			Set("RUN_DIR", Dir);
			Set("DRAROVIO_INSTALL_DIR", InstallDir);
			Set("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
			Set("MONO_HELP_VIEWER", Path.Combine(stubs, "hh.exe"));
			StartServer();
			KeepTheTestsConfiguration();
		}

		/// <summary>
		/// ActServer's setting is in tests/App.config (bin/Tests.dll.config). Once a web service
		/// proxy is made, Mono's System.Web takes the configuration over and reads the .config of
		/// the entry assembly, which the tests' application domain lacks: a configuration of the
		/// domain's own .config is put back.
		/// </summary>
		static void KeepTheTestsConfiguration()
		{
			ConfigurationManager.GetSection("system.web/webServices");
			Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
			typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
				.SetValue(null, Activator.CreateInstance(client, true));
		}

		void Set(string name, string value)
		{
			saved[name] = Environment.GetEnvironmentVariable(name);
			Environment.SetEnvironmentVariable(name, value);
		}

		static bool Served()
		{
			try
			{
				using (new TcpClient("127.0.0.1", 18081))
					return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}

		static void StartServer()
		{
			if (Served())
				return;
			server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "ActivationServer.exe") + "\" 18081")
				{ UseShellExecute = false, RedirectStandardOutput = true });
			AppDomain.CurrentDomain.DomainUnload += delegate { StopServer(); };
			AppDomain.CurrentDomain.ProcessExit += delegate { StopServer(); };
			for (int i = 0; i < 50 && !Served(); i++)
				Thread.Sleep(200);
		}

		static void StopServer()
		{
			try
			{
				server.Kill();
			}
			catch (InvalidOperationException)
			{
				// stopped already
			}
		}

		internal string InfoFile { get { return Path.Combine(Dir, "InstallationInfo.txt"); } }

		/// <summary>What the browser and help viewer stand-ins were asked to open.</summary>
		internal string Opened
		{
			get { return File.Exists(Path.Combine(Dir, "opened.txt")) ? File.ReadAllText(Path.Combine(Dir, "opened.txt")) : ""; }
		}

		/// <summary>A value of the licence API stand-in's state file.</summary>
		internal string State(string key)
		{
			string path = Path.Combine(Dir, "KAdminServices.state");
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					if (line.StartsWith(key + "="))
						return line.Substring(key.Length + 1);
			return null;
		}

		public void Dispose()
		{
			KAdminView.Utility.Dispose();
			foreach (KeyValuePair<string, string> pair in saved)
				Environment.SetEnvironmentVariable(pair.Key, pair.Value);
			Directory.Delete(Dir, true);
		}
	}

	/// <summary>
	/// Answers the windows a job opens: every 100 ms each new visible form is handed once to the
	/// test's handler (message boxes too), and its caption is recorded. A handler may click a
	/// button that opens another window; that one is answered from the window's own message loop.
	/// </summary>
	internal sealed class Windows
	{
		internal readonly List<string> Seen = new List<string>();
		readonly List<Form> answered = new List<Form>();

		internal T Answer<T>(Func<T> job, Action<Form> handler)
		{
			// Windows that other tests left open are not the job's.
			foreach (Form form in Application.OpenForms)
				answered.Add(form);
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form.Visible && !answered.Contains(form))
						{
							answered.Add(form);
							Seen.Add(form.Text);
							// After this tick, so that the windows a click opens are answered too.
							form.BeginInvoke(handler, form);
							return;
						}
					}
				};
				timer.Start();
				return job();
			}
		}

		/// <summary>The text a message box shows (Mono keeps it in a field of its own).</summary>
		internal static string MessageText(Form box)
		{
			FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return field == null ? null : (string)field.GetValue(box);
		}

		internal static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>Clicks the button of that name, or else the one showing that text.</summary>
		internal static void Click(Form form, string button)
		{
			Control[] named = form.Controls.Find(button, true);
			if (named.Length > 0)
			{
				((Button)named[0]).PerformClick();
				return;
			}
			Button found = ButtonShowing(form, button);
			if (found == null)
				throw new ArgumentException(button + " not on " + form.Text);
			found.PerformClick();
		}

		static Button ButtonShowing(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button && control.Text.Replace("&", "") == text)
					return (Button)control;
				Button inner = ButtonShowing(control, text);
				if (inner != null)
					return inner;
			}
			return null;
		}

		internal static void Type(Control parent, string name, string text)
		{
			Find<TextBox>(parent, name).Text = text;
		}

		/// <summary>Fills the product identification control's fields.</summary>
		internal static void ProductIdent(Control parent, string part1, string part2, string part3, string serial, string code)
		{
			Type(parent, "textPartNum1", part1);
			Type(parent, "textPartNum2", part2);
			Type(parent, "textPartNum3", part3);
			Type(parent, "textSerialNum", serial);
			Type(parent, "textChecksum", code);
		}
	}
}
