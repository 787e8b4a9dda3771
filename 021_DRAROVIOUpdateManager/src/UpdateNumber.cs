using System;

namespace Galtarix.DRAROVIO.UpdateClient
{
	/// <summary>
	/// An update number as the update server hands it out and the installer writes it to the
	/// registry, e.g. "5003.5004": the parts, separated by '.', are the chain of updates that
	/// this one requires, ending with its own. An empty string means no update is installed.
	/// </summary>
	public class UpdateNumber
	{
		private const char c_Separator = '.';

		private string m_Number;

		public UpdateNumber(string number)
		{
			m_Number = (number == null) ? "" : number;
		}

		/// <summary>
		/// The number of parts; 0 when there is no update.
		/// </summary>
		public int Length
		{
			get
			{
				return (m_Number.Length == 0) ? 0 : m_Number.Split(c_Separator).Length;
			}
		}

		/// <summary>
		/// The number of the update that this one requires (the last part dropped).
		/// </summary>
		public UpdateNumber PopSuffix()
		{
			int i = m_Number.LastIndexOf(c_Separator);
			return new UpdateNumber((i < 0) ? "" : m_Number.Substring(0, i));
		}

		/// <summary>
		/// The last part as a number; 0 when there is no update.
		/// </summary>
		public int IntSuffix()
		{
			if (m_Number.Length == 0)
			{
				return 0;
			}
			return Int32.Parse(m_Number.Substring(m_Number.LastIndexOf(c_Separator) + 1));
		}

		/// <summary>
		/// The number exactly as it was given, since it is sent back to the server.
		/// </summary>
		public override string ToString()
		{
			return m_Number;
		}

		public override bool Equals(object obj)
		{
			UpdateNumber other = obj as UpdateNumber;
			return (other != null) && (other.m_Number == m_Number);
		}

		public override int GetHashCode()
		{
			return m_Number.GetHashCode();
		}

		public static bool operator ==(UpdateNumber a, UpdateNumber b)
		{
			if (Object.ReferenceEquals(a, null))
			{
				return Object.ReferenceEquals(b, null);
			}
			return a.Equals(b);
		}

		public static bool operator !=(UpdateNumber a, UpdateNumber b)
		{
			return !(a == b);
		}
	}
}
