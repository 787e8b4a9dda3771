using Galtarix.DRAROVIO.UpdateClient;
using Xunit;

namespace Tests.UpdateManager
{
	public class UpdateNumberTests
	{
		// The number goes back to the server as it came, and its parts are the chain of updates
		// that it requires; a 0 part stands for no update of its own.
		[Fact]
		public void PartsAreTheChainOfRequiredUpdates()
		{
			UpdateNumber number = new UpdateNumber("5003.0.5004");
			Assert.Equal("5003.0.5004", number.ToString());
			Assert.Equal(3, number.Length);
			Assert.Equal(5004, number.IntSuffix());
			UpdateNumber parent = number.PopSuffix();
			Assert.Equal("5003.0", parent.ToString());
			Assert.Equal(0, parent.IntSuffix());
			Assert.Equal("5003", parent.PopSuffix().ToString());
			UpdateNumber none = parent.PopSuffix().PopSuffix();
			Assert.Equal(0, none.Length);
			Assert.Equal("", none.ToString());
			Assert.Equal(0, new UpdateNumber(null).Length);
		}

		// The installed check compares numbers with ==.
		[Fact]
		public void NumbersAreEqualByValue()
		{
			Assert.True(new UpdateNumber("1.2") == new UpdateNumber("1.2"));
			Assert.False(new UpdateNumber("1.2") == new UpdateNumber("1.20"));
			Assert.False(new UpdateNumber("") == null);
			Assert.True(new UpdateNumber("1") != new UpdateNumber(""));
		}
	}
}
