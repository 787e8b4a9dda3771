// Stand-in for the scanning engine's host program: it does the engine's part of a session with the
// image-adjustment window VRSUI. It sets up the engine stand-in over a sample page, creates the
// window (new CVRSUI()), Initialize(engine), Show(viewerOnly, hint) on this STA thread until the
// window closes, then prints what the session wrote back to the engine and ends it (Hide, Terminate).
//   VRSUIHost PAGE [HINT] [-viewer] [-color|-gray|-bitonal]
// HINT: bits 24-31 the UI mode, the low bits 0 (preview) or the trap that stopped the scan.
using System;
using System.IO;
using CONDORCENTRALLib;
using VRSUI;

static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		if (args.Length < 1 || !File.Exists(args[0]))
		{
			Console.Error.WriteLine("usage: VRSUIHost PAGE [HINT] [-viewer] [-color|-gray|-bitonal]   (PAGE: an image file)");
			return 2;
		}
		int hint = 0, mode = 3;
		bool viewerOnly = false;
		for (int i = 1; i < args.Length; i++)
		{
			if (args[i] == "-viewer")
				viewerOnly = true;
			else if (args[i] == "-color" || args[i] == "-gray" || args[i] == "-bitonal")
				mode = args[i] == "-color" ? 1 : args[i] == "-gray" ? 2 : 3;
			else
				hint = args[i].StartsWith("0x") ? Convert.ToInt32(args[i], 16) : int.Parse(args[i]);
		}

		CondorSettingsClass engine = new CondorSettingsClass(args[0], mode);
		CVRSUI session = new CVRSUI();
		engine.UpdateCallback = session.Update;
		session.Initialize(engine);
		session.Show(viewerOnly, hint);

		foreach (string written in engine.Written)
			Console.WriteLine("wrote " + written);
		object busy = engine.GetSetting(eCondor_SettingID.eCondor_SettingBusyState, 0, 0);
		Console.WriteLine("session ended: " + (busy is int && (int)busy != 0 ? ((eCondor_BusyStates)busy).ToString() : "no busy state"));
		session.Hide();
		session.Terminate();
		return 0;
	}
}
