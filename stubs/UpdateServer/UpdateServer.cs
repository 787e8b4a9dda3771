// Stand-in for the update web service that DRAROVIOUpdateManager (021) asks for updates. It is a
// small HTTP server on this machine speaking the SOAP 1.1 (document, literal, wrapped) that the
// proxy 021_DRAROVIOUpdateManager/src/GaltarixUpdateServer/Reference.cs sends, in the namespace
// http://galtarix.com/drarovio/updateserver: Ping, FindUpdates_4_1 and GetUpdateChunk_4_1.
// The updates come from a description list (stubs/UpdateServer/updates.txt) whose lines name
// files in a folder of update files (bin/, where the installer stand-in is); sizes and bytes are
// those of the files.
//
//     UpdateServer.exe [PORT [LIST [FOLDER]]]      (on 127.0.0.1; port 18082 by default)
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace UpdateServerStandIn
{
	public class UpdateServer
	{
		public const string Namespace = "http://galtarix.com/drarovio/updateserver";
		private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

		private string m_ListPath;
		private string m_Folder;
		private HttpListener m_Listener;
		// Where the requests are written (the program's console), if anywhere.
		public TextWriter Log = null;

		private class Update
		{
			public string Version;
			public string Lang;
			public string Number;
			public string File;
			public string Description;
			public ArrayList Children = new ArrayList();
		}

		public UpdateServer(string listPath, string folder)
		{
			m_ListPath = listPath;
			m_Folder = folder;
		}

		public static int Main(string[] args)
		{
			string bin = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			int port = (args.Length > 0) ? Int32.Parse(args[0]) : 18082;
			string list = (args.Length > 1) ? args[1] : Path.Combine(bin, "../stubs/UpdateServer/updates.txt");
			string folder = (args.Length > 2) ? args[2] : bin;
			UpdateServer server = new UpdateServer(list, folder);
			server.Log = Console.Out;
			server.Start(port);
			Console.WriteLine("update server stand-in listening on http://127.0.0.1:" + port + "/, updates of " + list + " from " + folder);
			while (true)
			{
				server.HandleOne();
			}
		}

		public void Start(int port)
		{
			m_Listener = new HttpListener();
			m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			m_Listener.Start();
		}

		public void Stop()
		{
			m_Listener.Close();
		}

		/// <summary>
		/// Answers one request; returns false when the listener has been stopped.
		/// </summary>
		public bool HandleOne()
		{
			HttpListenerContext context;
			try
			{
				context = m_Listener.GetContext();
			}
			catch (Exception)
			{
				return false;
			}
			string response;
			int status = 200;
			try
			{
				XmlDocument request = new XmlDocument();
				request.Load(context.Request.InputStream);
				XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
				ns.AddNamespace("soap", SoapNamespace);
				XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
				response = Answer(call);
			}
			catch (Exception ex)
			{
				status = 500;
				response = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" +
					Escape(ex.Message) + "</faultstring></soap:Fault>";
			}
			byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
				"<soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + response + "</soap:Body></soap:Envelope>");
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.OutputStream.Close();
			return true;
		}

		private string Answer(XmlElement call)
		{
			string name = call.LocalName;
			if (Log != null)
			{
				Log.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + name + Arguments(call));
				Log.Flush();
			}
			if (name == "Ping")
			{
				return "<PingResponse xmlns=\"" + Namespace + "\" />";
			}
			string error = "OK";
			string message = "";
			StringBuilder body = new StringBuilder();
			if (name == "FindUpdates_4_1")
			{
				ArrayList updates = null;
				try
				{
					updates = FindUpdates(Arg(call, "strVersion"), Lang(Arg(call, "strLang")),
						Arg(call, "strInstalledNumber"), out error, out message);
				}
				catch (Exception ex)
				{
					error = "UnexpectedException";
					message = ex.Message;
				}
				body.Append("<updates>");
				if (updates != null)
				{
					foreach (Update update in updates)
					{
						WriteDescriptor(body, update);
					}
				}
				body.Append("</updates>");
			}
			else if (name == "GetUpdateChunk_4_1")
			{
				int read = 0;
				byte[] bytes = new byte[0];
				try
				{
					bytes = GetChunk(Arg(call, "strVersion"), Lang(Arg(call, "strLang")), Arg(call, "strNumber"),
						Int64.Parse(Arg(call, "lOffset")), Int32.Parse(Arg(call, "nBytes")), out error, out message);
					read = bytes.Length;
				}
				catch (Exception ex)
				{
					error = "UnexpectedException";
					message = ex.Message;
				}
				body.Append("<nBytesRead>" + read + "</nBytesRead><bytes>" + Convert.ToBase64String(bytes) + "</bytes>");
			}
			else
			{
				throw new Exception("Unknown operation " + name);
			}
			return "<" + name + "Response xmlns=\"" + Namespace + "\"><" + name + "Result>" + error + "</" + name + "Result>" +
				body.ToString() + "<strErrorMessage>" + Escape(message) + "</strErrorMessage></" + name + "Response>";
		}

		/// <summary>
		/// The updates of this version and language that come after the installed one, as a tree:
		/// an update sits under the offered update that it requires.
		/// </summary>
		private ArrayList FindUpdates(string version, string lang, string installed, out string error, out string message)
		{
			ArrayList all = ReadList(version, lang, out error, out message);
			ArrayList roots = new ArrayList();
			if (all == null)
			{
				return roots;
			}
			ArrayList offered = new ArrayList();
			foreach (Update update in all)
			{
				if (Compare(update.Number, installed) > 0)
				{
					offered.Add(update);
				}
			}
			offered.Sort(new NumberComparer());
			foreach (Update update in offered)
			{
				Update parent = null;
				foreach (Update other in offered)
				{
					if (update.Number.StartsWith(other.Number + ".") && (parent == null || other.Number.Length > parent.Number.Length))
					{
						parent = other;
					}
				}
				if (parent == null)
				{
					roots.Add(update);
				}
				else
				{
					parent.Children.Add(update);
				}
			}
			return roots;
		}

		private byte[] GetChunk(string version, string lang, string number, long offset, int count, out string error, out string message)
		{
			ArrayList all = ReadList(version, lang, out error, out message);
			if (all == null)
			{
				return new byte[0];
			}
			foreach (Update update in all)
			{
				if (update.Number == number)
				{
					string path = Path.Combine(m_Folder, update.File);
					if (!System.IO.File.Exists(path))
					{
						error = "ExeFileNotFound";
						message = update.File;
						return new byte[0];
					}
					using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						if (offset < 0 || offset > file.Length)
						{
							error = "OffsetOutOfRange";
							message = offset.ToString();
							return new byte[0];
						}
						file.Seek(offset, SeekOrigin.Begin);
						byte[] buffer = new byte[Math.Min((long)count, file.Length - offset)];
						int read = 0;
						while (read < buffer.Length)
						{
							read += file.Read(buffer, read, buffer.Length - read);
						}
						return buffer;
					}
				}
			}
			error = "ExeFileNotFound";
			message = "No update " + number;
			return new byte[0];
		}

		/// <summary>
		/// The list's updates of one version and language; null with the error when there are none.
		/// </summary>
		private ArrayList ReadList(string version, string lang, out string error, out string message)
		{
			error = "OK";
			message = "";
			if (!Directory.Exists(m_Folder))
			{
				error = "UpdatesDirNotFound";
				message = m_Folder;
				return null;
			}
			if (!System.IO.File.Exists(m_ListPath))
			{
				error = "DescFileNotFound";
				message = m_ListPath;
				return null;
			}
			bool haveVersion = false;
			ArrayList list = new ArrayList();
			foreach (string line in System.IO.File.ReadAllLines(m_ListPath))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] fields = line.Split('\t');
				if (fields.Length != 5)
				{
					error = "ReadDescFileFailed";
					message = line;
					return null;
				}
				Update update = new Update();
				update.Version = fields[0];
				update.Lang = fields[1];
				update.Number = fields[2];
				update.File = fields[3];
				update.Description = fields[4].Replace("\\n", "\n");
				if (update.Version != version)
				{
					continue;
				}
				haveVersion = true;
				if (update.Lang == lang || lang.StartsWith(update.Lang + "-"))
				{
					list.Add(update);
				}
			}
			if (!haveVersion)
			{
				error = "VersionDirNotFound";
				message = version;
				return null;
			}
			if (list.Count == 0)
			{
				error = "LangDirNotFound";
				message = lang;
				return null;
			}
			return list;
		}

		private void WriteDescriptor(StringBuilder body, Update update)
		{
			string path = Path.Combine(m_Folder, update.File);
			long size = System.IO.File.Exists(path) ? new FileInfo(path).Length : 0;
			body.Append("<UpdateDescriptor><Updates>");
			foreach (Update child in update.Children)
			{
				WriteDescriptor(body, child);
			}
			body.Append("</Updates><StrNumber>" + Escape(update.Number) + "</StrNumber><Description>" +
				Escape(update.Description) + "</Description><Size>" + size + "</Size></UpdateDescriptor>");
		}

		/// <summary>
		/// Orders update numbers part by part ("1" &lt; "1.2" &lt; "2"); "" comes first.
		/// </summary>
		public static int Compare(string a, string b)
		{
			string[] pa = (a.Length == 0) ? new string[0] : a.Split('.');
			string[] pb = (b.Length == 0) ? new string[0] : b.Split('.');
			for (int i = 0; i < pa.Length && i < pb.Length; i++)
			{
				int c = Int32.Parse(pa[i]).CompareTo(Int32.Parse(pb[i]));
				if (c != 0)
				{
					return c;
				}
			}
			return pa.Length.CompareTo(pb.Length);
		}

		private class NumberComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return UpdateServer.Compare(((Update)x).Number, ((Update)y).Number);
			}
		}

		/// <summary>
		/// The invariant culture sends no language name: it gets the English updates.
		/// </summary>
		private static string Lang(string lang)
		{
			return (lang.Length == 0) ? "en" : lang;
		}

		private static string Arg(XmlElement call, string name)
		{
			foreach (XmlNode node in call.ChildNodes)
			{
				if (node.LocalName == name)
				{
					return node.InnerText;
				}
			}
			return "";
		}

		private static string Arguments(XmlElement call)
		{
			StringBuilder text = new StringBuilder();
			foreach (XmlNode node in call.ChildNodes)
			{
				text.Append(" " + node.LocalName + "=\"" + node.InnerText + "\"");
			}
			return text.ToString();
		}

		private static string Escape(string text)
		{
			return System.Security.SecurityElement.Escape(text);
		}
	}
}
