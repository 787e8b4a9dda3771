// Stand-in for the activation web service that KAdminView's ActServer proxy calls (SOAP 1.1,
// document/literal, namespace http://galtarix.com/drarovio/licensing). It listens on
// http://127.0.0.1:18081/ (or the port given as the first argument), answers Ping, and refuses every
// Activate_4_10_1, Register_4_10 and Deactivate_4_10 request: the LicError names what the request
// lacks, or else that no licence is on record. It never answers OK, and never NoActiveLicense to a
// deactivation. Each request is logged to standard output.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ActivationServer
{
	public class ActivationServer
	{
		const string Ns = "http://galtarix.com/drarovio/licensing";
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 18081;
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("activation server stand-in on http://127.0.0.1:" + port + "/");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Answer(context);
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
			}
		}

		static void Answer(HttpListenerContext context)
		{
			XmlDocument request = new XmlDocument();
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				request.LoadXml(reader.ReadToEnd());
			XmlNamespaceManager nsm = new XmlNamespaceManager(request.NameTable);
			nsm.AddNamespace("soap", SoapNs);
			XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm);
			string method = call.LocalName;

			string error, message;
			string outs = "";
			switch (method)
			{
				case "Ping":
					error = null;
					message = "";
					break;
				case "Activate_4_10_1":
				case "Register_4_10":
					Refuse(call, out error, out message);
					if (method == "Activate_4_10_1")
						outs = "<dateActivation>0001-01-01T00:00:00</dateActivation><strActivationCode />";
					break;
				case "Deactivate_4_10":
					if (Field(call, "strSerialNum") == "")
						Set(out error, out message, "SerialNumMissing", "The serial number is missing.");
					else if (Field(call, "strDeactivationCode") == "")
						Set(out error, out message, "DeactivationCodeMissing", "The deactivation code is missing.");
					else if (Field(call, "strEditor") == "")
						Set(out error, out message, "EditorMissing", "The edition is missing.");
					else
						Set(out error, out message, "InvalidDeactivationCode", "No activation of serial number " + Field(call, "strSerialNum") + " matches this deactivation code.");
					break;
				default:
					Reply(context, 500, "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown operation " + method + "</faultstring></soap:Fault>");
					Console.WriteLine(method + ": unknown operation");
					return;
			}
			Console.WriteLine(method + (error == null ? ": answered" : ": " + error + " (" + message + ")"));
			string result = (error == null) ? "" : "<" + method + "Result>" + error + "</" + method + "Result>" + outs
				+ "<strErrorMessage>" + System.Security.SecurityElement.Escape(message) + "</strErrorMessage>";
			Reply(context, 200, "<" + method + "Response xmlns=\"" + Ns + "\">" + result + "</" + method + "Response>");
		}

		/// <summary>The refusal of an activation or registration: what is missing, else no licence on record.</summary>
		static void Refuse(XmlElement call, out string error, out string message)
		{
			string email = Field(call, "strEmail");
			if (Field(call, "strUserName") == "" || Field(call, "strCompany") == "")
				Set(out error, out message, "UserInfoIncomplete", "The name or the company is missing.");
			else if (Field(call, "strPartNum") == "" || Field(call, "strSerialNum") == "")
				Set(out error, out message, "ProductInfoIncomplete", "The part number or the serial number is missing.");
			else if (Field(call, "strMachineID") == "")
				Set(out error, out message, "MachineIDMissing", "The machine ID is missing.");
			else if (email != "" && !Regex.IsMatch(email, @".+@.+\..+"))
				Set(out error, out message, "InvalidEmail", "The e-mail address " + email + " is not valid.");
			else if (Field(call, "strVersion") == "")
				Set(out error, out message, "VersionMissing", "The version is missing.");
			else if (Field(call, "strEditor") == "")
				Set(out error, out message, "EditorMissing", "The edition is missing.");
			else
				Set(out error, out message, "SerialNumNotFound", "No licence with part number " + Field(call, "strPartNum")
					+ " and serial number " + Field(call, "strSerialNum") + " is on record.");
		}

		static void Set(out string error, out string message, string e, string m)
		{
			error = e;
			message = m;
		}

		static string Field(XmlElement call, string name)
		{
			foreach (XmlNode node in call.ChildNodes)
				if (node.LocalName == name)
					return node.InnerText.Trim();
			return "";
		}

		static void Reply(HttpListenerContext context, int status, string body)
		{
			byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs
				+ "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
