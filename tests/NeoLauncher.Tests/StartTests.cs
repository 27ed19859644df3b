using Utility.CommandLine;
using Xunit;

namespace NeoLauncher.Tests
{
	public class StartTests
	{
		[Fact]
		public void ArgumentsReadAsAppStartupReadsThem()
		{
			Arguments arg = new Arguments(new[] { "-gui", "-debug" });
			Assert.Equal("true", arg["gui"]);
			Assert.Equal("true", arg["debug"]);
			Assert.Null(new Arguments(new string[0])["gui"]);
			Assert.Equal("value", new Arguments(new[] { "-name:value" })["name"]);
		}
	}
}
