/*
 * Checks that DrarovioViewerException reads Error from the digits after DRAROVIO- in its message,
 * and gives 0 when no digits follow.
 */
using Drarovio.ScanApp.Utility;
using Xunit;

namespace Tests.Utility
{
	public class ExceptionTests
	{
		[Fact]
		public void ErrorNumberIsReadAfterThePrefix()
		{
			Assert.Equal(1234, new DrarovioViewerException("Viewer", "Failed [DRAROVIO-1234: no page]", null).Error);
			Assert.Equal(0, new DrarovioViewerException("Viewer", "Failed DRAROVIO-", null).Error);
		}
	}
}
