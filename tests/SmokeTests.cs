using Xunit;
namespace Tests
{
	public class SmokeTests
	{
		[Fact]
		public void EasyGameStarts()
		{
			var s = Play.Easy();
			Assert.True(GridClass.doGame);
		}
	}
}
