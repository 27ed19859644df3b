// Stand-in for the game's starter program, which can't be had: NeoLauncher embeds it as
// NeoLauncher.Resources.neostarter.bin and starts it in Client\. It writes the command line
// that it was started with to neostarter.log in its working folder and ends.
using System;
using System.IO;

namespace NeoStarter
{
	public static class Program
	{
		public static void Main()
		{
			File.WriteAllText("neostarter.log", Environment.CommandLine + Environment.NewLine);
		}
	}
}
