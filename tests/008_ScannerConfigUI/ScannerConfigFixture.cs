using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests.ScannerConfig
{
	/// <summary>
	/// The scanner list and state of the ScannerConfig stand-in (in RUN_DIR), the dialogs' private
	/// controls, and the modal windows that a click opens.
	/// </summary>
	internal static class ScannerConfigFixture
	{
		public const string List =
			"# test list\n" +
			"Birch Devices\tbirch_t5.ds\tBirch T5\tYes\tYes\t2\n" +
			"Alder Imaging\tald_fs200.pxd\tFast Scan 200\tYes\tYes\t1\n" +
			"Alder Imaging\tald_desk10.ds\tDesk 10\tNo\tYes\t2\n" +
			"Alder Imaging\tald_a.pxd\tA Scan\tYes\tNo\t1\n";

		public static string RunDir
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("RUN_DIR");
				dir = string.IsNullOrEmpty(dir) ? "." : dir;
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		/// <summary>A fresh start: the given list and state, and the dialog's filters at their defaults.</summary>
		public static void Reset(string list, string state)
		{
			File.WriteAllText(Path.Combine(RunDir, "scannerlist.txt"), list);
			File.WriteAllText(Path.Combine(RunDir, "scannerconfig.state"), state);
			// The settings file is the machine's; a run cut short may have left it empty.
			ScannerConfigUI.Configuration.Initialize();
			ScannerConfigUI.Configuration.DeleteConfigurationFile();
			new ScannerConfigUI.ConfigureScannerUI_Settings(true, false, "").Saved();
		}

		public static string State()
		{
			return File.ReadAllText(Path.Combine(RunDir, "scannerconfig.state"));
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		public static string[] Texts(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		/// <summary>
		/// Runs the action; each modal window it opens goes to the next handler in turn. A window
		/// beyond the handlers is cancelled and fails the test, so nothing waits on it.
		/// </summary>
		public static void Modal(Action action, params Action<Form>[] handlers)
		{
			List<Form> seen = new List<Form>();
			List<Form> before = Application.OpenForms.Cast<Form>().ToList();
			List<string> unexpected = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!f.Modal || !f.Visible || seen.Contains(f) || before.Contains(f))
						continue;
					seen.Add(f);
					if (seen.Count <= handlers.Length)
					{
						// A window that the handler opens in turn is for the handler's own Modal.
						timer.Stop();
						handlers[seen.Count - 1](f);
						timer.Start();
					}
					else
					{
						unexpected.Add(BoxText(f));
						f.DialogResult = DialogResult.Cancel;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
				// The code closes these but leaves them to the finalizer, which fails under Mono
				// once their owner is gone.
				foreach (Form f in seen)
					f.Dispose();
			}
			Assert.Empty(unexpected);
			Assert.Equal(handlers.Length, seen.Count);
		}

		/// <summary>Answers a message box and keeps its title and text.</summary>
		public static Action<Form> Box(DialogResult answer, List<string> texts)
		{
			return delegate(Form f)
			{
				texts.Add(BoxText(f));
				f.DialogResult = answer;
			};
		}

		public static string BoxText(Form f)
		{
			FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return f.Text + ": " + (text != null ? text.GetValue(f) : "");
		}
	}
}
