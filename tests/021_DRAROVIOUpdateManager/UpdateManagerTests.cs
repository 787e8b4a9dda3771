using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAROVIOUpdateManager;
using Microsoft.Win32;
using UpdateServerStandIn;
using Xunit;

namespace Tests.UpdateManager
{
	/// <summary>
	/// The update manager's jobs, driven through its own form against the update service
	/// stand-in, which serves two chained updates: 1 (the installer stand-in) and 1.2 (data).
	/// </summary>
	public class UpdateManagerTests : IDisposable
	{
		private const int c_Port = 18092;
		private string m_Dir;
		private string m_Install;
		private UpdateServer m_Server;
		private ArrayList m_Boxes = new ArrayList();

		public UpdateManagerTests()
		{
			m_Dir = Path.Combine(Path.GetTempPath(), "UpdateManagerTests" + Guid.NewGuid().ToString("N"));
			m_Install = Path.Combine(m_Dir, "install");
			Directory.CreateDirectory(Path.Combine(m_Install, "bin"));
			File.WriteAllText(Path.Combine(m_Install, "bin/IPL310.dll"), "");
			Environment.SetEnvironmentVariable("DRAROVIO_INSTALL_DIR", m_Install);
			string url = "http://127.0.0.1:" + c_Port + "/drarovio/UpdateServer.asmx";
			Configuration.SaveSetting("UpdateServer", "SecureUrl", url);
			Configuration.SaveSetting("UpdateServer", "Url", url);
			SetRegistry("Version", "V4.20_B001");
			SetRegistry("updates", "");
			// As the program's start does before it shows the window.
			Set(typeof(DRAROVIOUpdateManagerForm), "m_HavePlusLicense", true);
			// Each window of the program subscribes to this when it loads; the earlier tests' windows are gone.
			Set(typeof(UpdateCtl), "UpdateSelectEvent", null);
		}

		public void Dispose()
		{
			if (m_Server != null)
			{
				m_Server.Stop();
			}
			Directory.Delete(m_Dir, true);
		}

		private void StartServer(int dataSize)
		{
			string files = Path.Combine(m_Dir, "files");
			Directory.CreateDirectory(files);
			string bin = Path.GetDirectoryName(typeof(UpdateServer).Assembly.Location);
			File.Copy(Path.Combine(bin, "UpdateInstaller.exe"), Path.Combine(files, "UpdateInstaller.exe"));
			File.WriteAllBytes(Path.Combine(files, "data.bin"), new byte[dataSize]);
			File.WriteAllText(Path.Combine(m_Dir, "updates.txt"),
				"4.20\ten\t1\tUpdateInstaller.exe\tFirst update\n4.20\ten\t1.2\tdata.bin\tSecond update\n");
			m_Server = new UpdateServer(Path.Combine(m_Dir, "updates.txt"), files);
			m_Server.Start(c_Port);
			Thread thread = new Thread(delegate() { while (m_Server.HandleOne()) { } });
			thread.IsBackground = true;
			thread.Start();
		}

		private static void SetRegistry(string name, string value)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Galtarix\\Condor"))
			{
				key.SetValue(name, value);
			}
		}

		private static object Get(object obj, string name)
		{
			Type type = (obj is Type) ? (Type)obj : obj.GetType();
			return type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
				.GetValue((obj is Type) ? null : obj);
		}

		private static void Set(object obj, string name, object value)
		{
			Type type = (obj is Type) ? (Type)obj : obj.GetType();
			type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
				.SetValue((obj is Type) ? null : obj, value);
		}

		private static void Call(object obj, string name, params object[] args)
		{
			Type type = (obj is Type) ? (Type)obj : obj.GetType();
			type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
				.Invoke((obj is Type) ? null : obj, args);
		}

		private static void Click(Form form, string button)
		{
			((Button)Get(form, button)).PerformClick();
		}

		private static string Text(string key)
		{
			return StringResourceManager.getString(key);
		}

		/// <summary>
		/// Runs the body on a thread of its own, so that the Application.Exit the manager calls
		/// ends nothing but that thread's message loop. Every message box that opens meanwhile is
		/// recorded and answered with the next of the answers (then with its default button); the
		/// tick action runs with the timer too.
		/// </summary>
		private void RunUI(DialogResult[] answers, EventHandler tick, ThreadStart body)
		{
			Exception failure = null;
			Thread thread = new Thread(delegate()
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				int next = 0;
				timer.Interval = 20;
				timer.Tick += delegate(object sender, EventArgs e)
				{
					foreach (Form box in new ArrayList(Application.OpenForms))
					{
						if (box.GetType().Name == "MessageBoxForm" && box.Visible)
						{
							m_Boxes.Add(Get(box, "msgbox_text"));
							box.DialogResult = (next < answers.Length) ? answers[next++] : DialogResult.Cancel;
						}
					}
					if (tick != null)
					{
						tick(sender, e);
					}
				};
				timer.Start();
				try
				{
					body();
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				timer.Stop();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			Assert.True(thread.Join(120000), "the window did not finish");
			if (failure != null)
			{
				throw new Exception("failed on the window's thread", failure);
			}
		}

		private static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(60);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		private static DRAROVIOUpdateManagerForm ShowAndCheck()
		{
			DRAROVIOUpdateManagerForm form = new DRAROVIOUpdateManagerForm();
			form.Show();
			Click(form, "BtnCheck");
			return form;
		}

		private static UpdateCtl[] Updates(Form form)
		{
			ArrayList list = new ArrayList();
			foreach (Control control in ((Panel)Get(form, "UpdatePanel")).Controls)
			{
				list.Add(control);
			}
			return (UpdateCtl[])list.ToArray(typeof(UpdateCtl));
		}

		// Job 1: a manual run shows the window; when it closes, the interval and the next run
		// time are saved. A scheduled run that is not due yet opens no window.
		[Fact]
		public void RunSavesTheNextRunTimeAndAScheduledRunWaitsUntilItIsDue()
		{
			string interval = Configuration.GetSetting("Schedule", "RunInterval", DRAROVIOUpdateManagerForm.c_DefaultRunInterval);
			string time = Configuration.GetSetting("Schedule", "NextRunTime", DateTime.MaxValue.ToString());
			try
			{
				Configuration.SaveSetting("Schedule", "RunInterval", "2 weeks");
				bool shown = false;
				EventHandler closeWindow = delegate(object sender, EventArgs e)
				{
					foreach (Form form in new ArrayList(Application.OpenForms))
					{
						if (form is DRAROVIOUpdateManagerForm && form.Visible)
						{
							shown = true;
							form.Close();
						}
					}
				};
				RunUI(new DialogResult[0], closeWindow, delegate() { Call(typeof(DRAROVIOUpdateManagerForm), "RunUpdateManager"); });
				Assert.True(shown);
				DateTime next = DateTime.Parse(Configuration.GetSetting("Schedule", "NextRunTime", ""));
				Assert.InRange(next, DateTime.Now.AddDays(14).AddMinutes(-5), DateTime.Now.AddDays(14));

				string later = DateTime.Now.AddDays(1).ToString();
				Configuration.SaveSetting("Schedule", "NextRunTime", later);
				shown = false;
				Set(typeof(DRAROVIOUpdateManagerForm), "m_Scheduled", true);
				RunUI(new DialogResult[0], closeWindow, delegate() { Call(typeof(DRAROVIOUpdateManagerForm), "RunUpdateManager"); });
				Assert.False(shown);
				Assert.Equal(later, Configuration.GetSetting("Schedule", "NextRunTime", ""));
			}
			finally
			{
				// As Main does when the run ends.
				((IDisposable)Get(typeof(DRAROVIOUpdateManagerForm), "m_Mutex")).Dispose();
				Set(typeof(DRAROVIOUpdateManagerForm), "m_Mutex", null);
				Set(typeof(DRAROVIOUpdateManagerForm), "m_Scheduled", false);
				// The settings file is the machine's: the runs' schedule is put back.
				Configuration.SaveSetting("Schedule", "RunInterval", interval);
				Configuration.SaveSetting("Schedule", "NextRunTime", time);
			}
		}

		// Job 2: Check lists the service's updates, the one that requires the other nested in it.
		[Fact]
		public void CheckListsTheChainedUpdates()
		{
			StartServer(1000);
			RunUI(new DialogResult[0], null, delegate()
			{
				DRAROVIOUpdateManagerForm form = ShowAndCheck();
				UpdateCtl[] updates = Updates(form);
				Assert.Equal(2, updates.Length);
				Assert.Equal("DRAROVIO420Update1", updates[0].Title);
				Assert.Equal("DRAROVIO420Update1.2", updates[1].Title);
				Assert.Same(updates[0], updates[1].ParentCtl);
				Assert.False(updates[1].Checked);
				Assert.Equal(Text("Info.DRAROVIOUpdateManager.UpdatesAvailable"), ((Label)Get(form, "lblInfo")).Text);
				form.Close();
			});
			Assert.Empty(m_Boxes);
		}

		// The installed number goes to the service, which then offers only the later update; a
		// single update is checked by itself.
		[Fact]
		public void InstalledUpdateIsSentAndASingleUpdateIsCheckedByItself()
		{
			StartServer(1000);
			SetRegistry("updates", "1");
			RunUI(new DialogResult[0], null, delegate()
			{
				DRAROVIOUpdateManagerForm form = ShowAndCheck();
				UpdateCtl[] updates = Updates(form);
				Assert.Equal(1, updates.Length);
				Assert.Equal("1.2", updates[0].StrNumber);
				Assert.True(updates[0].Checked);
				Assert.True(((Button)Get(form, "BtnDownload")).Enabled);
				form.Close();
			});
		}

		[Fact]
		public void CheckWithTheServiceDownShowsTheError()
		{
			RunUI(new DialogResult[0], null, delegate()
			{
				DRAROVIOUpdateManagerForm form = ShowAndCheck();
				Assert.Empty(Updates(form));
				form.Close();
			});
			Assert.Equal(1, m_Boxes.Count);
			Assert.StartsWith(Text("Error.DRAROVIOUpdateManager.CannotContactServer"), (string)m_Boxes[0]);
		}

		// Job 3: ticking the later update ticks and locks the one it requires; Download fetches
		// both, in 64 KB chunks, into the install's Updates folder with a description file.
		[Fact]
		public void DownloadWritesTheUpdateAndTheOneItRequires()
		{
			StartServer(150000);
			string dir = Path.Combine(m_Install, "Updates/DRAROVIO 4.20");
			RunUI(new DialogResult[0], null, delegate()
			{
				DRAROVIOUpdateManagerForm form = ShowAndCheck();
				UpdateCtl[] updates = Updates(form);
				updates[1].Checked = true;
				Assert.True(updates[0].Checked);
				Assert.False(((CheckBox)Get(updates[0], "chkboxUpdate")).Enabled);
				Click(form, "BtnDownload");
				Assert.True(((Button)Get(form, "BtnInstall")).Visible);
				Set(form, "m_DownloadedUpdateCtl", null);
				form.Close();
			});
			Assert.Empty(m_Boxes);
			Assert.Equal(150000, new FileInfo(Path.Combine(dir, "DRAROVIO420Update1.2/DRAROVIO420Update1.2.exe")).Length);
			Assert.Equal(new FileInfo(Path.Combine(m_Dir, "files/UpdateInstaller.exe")).Length,
				new FileInfo(Path.Combine(dir, "DRAROVIO420Update1/DRAROVIO420Update1.exe")).Length);
			string description = File.ReadAllText(Path.Combine(dir, "DRAROVIO420Update1.2/Description of DRAROVIO420Update1.2.txt"));
			Assert.Contains("Second update", description);
			Assert.Contains(Text("Info.DRAROVIOUpdateManager.RequiresUpdate") + " 1)", description);
		}

		[Fact]
		public void CancelAsksAndStopsTheDownload()
		{
			StartServer(200000);
			RunUI(new DialogResult[] { DialogResult.Yes }, null, delegate()
			{
				DRAROVIOUpdateManagerForm form = ShowAndCheck();
				Updates(form)[1].Checked = true;
				// Cancel is clicked as soon as the download lets the window's messages through.
				form.BeginInvoke(new EventHandler(delegate(object s, EventArgs a) { Call(form, "BtnCancel_Click", form, EventArgs.Empty); }));
				Click(form, "BtnDownload");
				Assert.True(((Button)Get(form, "BtnDownload")).Visible);
				Assert.False(((Button)Get(form, "BtnInstall")).Visible);
				form.Close();
			});
			Assert.Equal(1, m_Boxes.Count);
			Assert.Equal(String.Format(Text("Info.DRAROVIOUpdateManager.WantToCancel"), "DRAROVIO420Update1.2"), m_Boxes[0]);
			Assert.False(Directory.Exists(Path.Combine(m_Install, "Updates/DRAROVIO 4.20/DRAROVIO420Update1.2")));
		}

		// Job 4: Install starts the downloaded installer; when it ends, the number it wrote to
		// the registry is the update's, and the manager says so.
		[Fact]
		public void InstallRunsTheInstallerAndChecksTheInstalledNumber()
		{
			StartServer(1000);
			RunUI(new DialogResult[0], null, delegate()
			{
				DRAROVIOUpdateManagerForm form = ShowAndCheck();
				Updates(form)[0].Checked = true;
				Click(form, "BtnDownload");
				Click(form, "BtnInstall");
				WaitFor(delegate() { return m_Boxes.Count > 0; });
				Assert.True((bool)Get(form, "m_Installed"));
			});
			Assert.Equal(String.Format(Text("Info.DRAROVIOUpdateManager.InstallationDone"), "DRAROVIO420Update1"), m_Boxes[0]);
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Galtarix\\Condor"))
			{
				Assert.Equal("1", key.GetValue("updates"));
			}
		}

		[Fact]
		public void InstallIsRefusedWhileTheScanningProgramIsRunning()
		{
			StartServer(1000);
			using (new FileStream(Path.Combine(m_Install, "bin/IPL310.dll"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				RunUI(new DialogResult[] { DialogResult.Cancel }, null, delegate()
				{
					DRAROVIOUpdateManagerForm form = ShowAndCheck();
					Updates(form)[0].Checked = true;
					Click(form, "BtnDownload");
					Click(form, "BtnInstall");
					Assert.True(((Button)Get(form, "BtnInstall")).Enabled);
					Set(form, "m_DownloadedUpdateCtl", null);
					form.Close();
				});
			}
			Assert.Equal(new object[] { Text("Error.DRAROVIOUpdateManager.DRAROVIORunning") }, m_Boxes.ToArray());
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Galtarix\\Condor"))
			{
				Assert.Equal("", key.GetValue("updates"));
			}
		}

		// Job 5: help on the window (F1) opens the update manager's topic in the help viewer, the
		// stand-in that records it. Mono raises no HelpRequested for F1 itself: the test raises it.
		[Fact]
		public void HelpOpensTheUpdateManagerTopic()
		{
			string bin = Path.GetDirectoryName(typeof(UpdateServer).Assembly.Location);
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(bin, "../stubs/path/hh.exe"));
			string runDir = Environment.GetEnvironmentVariable("RUN_DIR");
			Directory.CreateDirectory(runDir);
			string opened = Path.Combine(runDir, "opened.txt");
			File.Delete(opened);
			RunUI(new DialogResult[0], null, delegate()
			{
				DRAROVIOUpdateManagerForm form = new DRAROVIOUpdateManagerForm();
				form.Show();
				Call(form, "OnHelpRequested", new HelpEventArgs(System.Drawing.Point.Empty));
				form.Close();
			});
			WaitFor(delegate() { return File.Exists(opened) && new FileInfo(opened).Length > 0; });
			Assert.Contains("DRAROVIO.chm::/Connectivity_Use/DRAROVIO_Update_Manager_Dialog_Box.htm", File.ReadAllText(opened));
		}

		// Job 5: the options show the run interval and write the choice back; an interval they
		// cannot show falls back to every 6 weeks.
		[Fact]
		public void OptionsReadAndWriteTheRunInterval()
		{
			string saved = DRAROVIOUpdateManagerForm.m_RunInterval;
			try
			{
				RunUI(new DialogResult[0], null, delegate()
				{
					DRAROVIOUpdateManagerForm.m_RunInterval = "4 weeks";
					Options options = new Options();
					options.Show();
					Assert.True(((RadioButton)Get(options, "radioEveryNWeeks")).Checked);
					Assert.Equal("4", ((ComboBox)Get(options, "cmbWeeks")).Text);
					((RadioButton)Get(options, "radioEveryMonths")).Checked = true;
					options.Close();
					Assert.Equal("3 months", DRAROVIOUpdateManagerForm.m_RunInterval);

					DRAROVIOUpdateManagerForm.m_RunInterval = "12 weeks";
					options = new Options();
					options.Show();
					Assert.Equal("6", ((ComboBox)Get(options, "cmbWeeks")).Text);
					((RadioButton)Get(options, "radioNever")).Checked = true;
					options.Close();
					Assert.Equal("never", DRAROVIOUpdateManagerForm.m_RunInterval);
				});
			}
			finally
			{
				DRAROVIOUpdateManagerForm.m_RunInterval = saved;
			}
		}
	}
}
