/*
 * Stand-in for the scanning toolkit's serializers (Kofax.Eclipse.Toolkit, README "Stand-ins"):
 * ISerialize objects (settings, results, 016's AttachmentOptions) write themselves as key=value
 * lines of a plain text file, each object named by Write(name, object) in a "[name]" section:
 *
 *     [DrarovioCmdSettings]
 *     ClassVersion=1
 *     AutoBrightness=1
 *
 * Keys written outside any section (a page's .results file) stand before the first section.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Kofax.Eclipse.Toolkit
{
	public interface ISerialize
	{
		int ClassVersion { get; }
		void Serialize(Serializer serializer);
		void Deserialize(Deserializer deserializer, int classVersion);
	}

	public abstract class Serializer
	{
		public abstract void Write(string key, string value);

		/// <summary>Writes the object's own keys in a section of that name, with its class version.</summary>
		public abstract void Write(string name, ISerialize value);

		public void Write(string key, int value)
		{
			Write(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public void Write(string key, double value)
		{
			Write(key, value.ToString("R", CultureInfo.InvariantCulture));
		}
	}

	public abstract class Deserializer
	{
		/// <summary>The text stored under the key, or null when there is none.</summary>
		protected abstract string Find(string key);

		/// <summary>The reader of the named section below this one, or null when there is none.</summary>
		protected abstract Deserializer Section(string name);

		/// <summary>
		/// Reads the value stored under the key; for an ISerialize type, a new object read from the
		/// section of that name. A missing key or section throws.
		/// </summary>
		public T Read<T>(string key)
		{
			Type type = typeof(T);
			if (typeof(ISerialize).IsAssignableFrom(type))
			{
				Deserializer section = Section(key);
				if (section == null)
				{
					throw new KeyNotFoundException("No section [" + key + "] in the settings.");
				}
				ISerialize value = (ISerialize)Activator.CreateInstance(type);
				value.Deserialize(section, section.Read<int>("ClassVersion"));
				return (T)value;
			}
			string text = Find(key);
			if (text == null)
			{
				throw new KeyNotFoundException("No value for " + key + " in the settings.");
			}
			if (type == typeof(string))
			{
				return (T)(object)text;
			}
			if (type.IsEnum)
			{
				return (T)Enum.ToObject(type, int.Parse(text, CultureInfo.InvariantCulture));
			}
			return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}

	public class TextSerializer : Serializer
	{
		private StreamWriter m_Writer;
		private string m_Section = string.Empty;
		private string m_WrittenSection = string.Empty;

		public TextSerializer(string filePath)
		{
			m_Writer = new StreamWriter(filePath, false, new UTF8Encoding(false));
		}

		public override void Write(string key, string value)
		{
			// A key that follows a nested section repeats its own section's header.
			if (m_Section != m_WrittenSection)
			{
				m_Writer.WriteLine("[" + m_Section + "]");
				m_WrittenSection = m_Section;
			}
			m_Writer.WriteLine(key + "=" + Escape(value));
		}

		public override void Write(string name, ISerialize value)
		{
			string outer = m_Section;
			m_Section = outer.Length == 0 ? name : outer + "." + name;
			Write("ClassVersion", value.ClassVersion);
			value.Serialize(this);
			m_Section = outer;
		}

		public void Close()
		{
			if (m_Writer != null)
			{
				m_Writer.Close();
				m_Writer = null;
			}
		}

		private static string Escape(string value)
		{
			if (value == null) return string.Empty;
			return value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
		}
	}

	public class TextDeserializer : Deserializer
	{
		private readonly Dictionary<string, Dictionary<string, string>> m_Sections;
		private readonly string m_Section;

		/// <summary>Reads the whole file at once; nothing stays open.</summary>
		public TextDeserializer(string filePath)
		{
			m_Sections = new Dictionary<string, Dictionary<string, string>>();
			m_Section = string.Empty;
			Dictionary<string, string> values = new Dictionary<string, string>();
			m_Sections[string.Empty] = values;
			foreach (string line in File.ReadAllLines(filePath))
			{
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					string name = line.Substring(1, line.Length - 2);
					if (!m_Sections.TryGetValue(name, out values))
					{
						values = new Dictionary<string, string>();
						m_Sections[name] = values;
					}
					continue;
				}
				int equals = line.IndexOf('=');
				if (equals > 0)
				{
					values[line.Substring(0, equals)] = Unescape(line.Substring(equals + 1));
				}
			}
		}

		private TextDeserializer(Dictionary<string, Dictionary<string, string>> sections, string section)
		{
			m_Sections = sections;
			m_Section = section;
		}

		protected override string Find(string key)
		{
			string value;
			return m_Sections[m_Section].TryGetValue(key, out value) ? value : null;
		}

		protected override Deserializer Section(string name)
		{
			string path = m_Section.Length == 0 ? name : m_Section + "." + name;
			return m_Sections.ContainsKey(path) ? new TextDeserializer(m_Sections, path) : null;
		}

		private static string Unescape(string text)
		{
			StringBuilder value = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					char next = text[++i];
					c = next == 'n' ? '\n' : next == 'r' ? '\r' : next;
				}
				value.Append(c);
			}
			return value.ToString();
		}
	}
}
