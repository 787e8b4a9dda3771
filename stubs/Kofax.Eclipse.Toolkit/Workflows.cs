/*
 * Stand-in for the scanning toolkit's workflow components (Kofax.Eclipse.Toolkit.Workflows,
 * README "Stand-ins"): the scan manager hands every scanned sheet, then a null for the end of the
 * scan, to its ScanProcessor; a sequence passes what it gets to its first component, and each
 * input/output component runs its input delegate, then passes the object on through its output
 * delegate (or to the next component of its sequence) unless it has cancelled itself.
 */
using System.Collections.Generic;

namespace Kofax.Eclipse.Toolkit.Workflows
{
	public delegate void InputDelegate(object o);

	public enum ActivityState { Active, Cancel }

	/// <summary>An input or output of a component.</summary>
	public class Connector
	{
		public string Name { get; set; }

		public InputDelegate Delegate { get; set; }
	}

	public abstract class Component
	{
		public string Name { get; set; }

		/// <summary>A cancelled component takes no more input.</summary>
		public ActivityState LocalState { get; set; }

		internal abstract void Receive(object o);
	}

	public class InputOutput : Component
	{
		private readonly Connector m_Input = new Connector();
		private readonly Connector m_Output = new Connector();

		public Connector Input
		{
			get { return m_Input; }
		}

		public Connector Output
		{
			get { return m_Output; }
		}

		internal Component Next { get; set; }

		internal override void Receive(object o)
		{
			if (LocalState == ActivityState.Cancel) return;
			if (m_Input.Delegate != null) m_Input.Delegate(o);
			if (LocalState == ActivityState.Cancel) return;
			if (m_Output.Delegate != null) m_Output.Delegate(o);
			else if (Next != null) Next.Receive(o);
		}
	}

	public class InputSequence : Component
	{
		private readonly List<Component> m_Components = new List<Component>();

		public void Add(Component[] components)
		{
			foreach (Component component in components)
			{
				InputOutput last = m_Components.Count > 0 ? m_Components[m_Components.Count - 1] as InputOutput : null;
				if (last != null) last.Next = component;
				m_Components.Add(component);
			}
		}

		internal override void Receive(object o)
		{
			if (LocalState != ActivityState.Cancel && m_Components.Count > 0)
			{
				m_Components[0].Receive(o);
			}
		}
	}
}
