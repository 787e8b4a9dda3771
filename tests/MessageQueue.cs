using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit.Sdk;

[assembly: Tests.EmptyTheMessageQueue]
namespace Tests
{
	/// <summary>
	/// Under Mono, Application.Exit or ExitThread called where no message loop runs (the update
	/// manager's tests run it on a thread of its own) posts a quit message to the test thread's
	/// queue, and the next dialog there ends at once, unanswered. After each test the queue is
	/// emptied, so every test starts from a clean one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class EmptyTheMessageQueueAttribute : BeforeAfterTestAttribute
	{
		public override void After(MethodInfo methodUnderTest)
		{
			Application.DoEvents();
		}
	}
}
