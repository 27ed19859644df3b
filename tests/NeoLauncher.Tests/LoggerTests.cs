using System.IO;
using Utils;
using Xunit;

namespace NeoLauncher.Tests
{
	public class LoggerTests : StaticFieldsTest
	{
		[Fact]
		public void DebugModeStartsANewLogAndOffWritesNothing()
		{
			Config._logFile = Path.Combine(Folder, "neolauncher.log");
			File.WriteAllText(Config._logFile, "old log\n");
			Logger.DebugMode = true;
			Logger.Load();
			Logger.WriteLine(LogState.Warn, "Error: {0}", 42);
			string[] lines = File.ReadAllLines(Config._logFile);
			Assert.Equal(2, lines.Length);
			Assert.EndsWith("] [Info]:\\> -DebugMode started!", lines[0]);
			Assert.EndsWith("] [Warn]:\\> Error: 42", lines[1]);

			Logger.DebugMode = false;
			Logger.WriteLine(LogState.Info, "not logged");
			Assert.Equal(lines, File.ReadAllLines(Config._logFile));
		}
	}
}
