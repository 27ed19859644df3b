using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Network;
using Utils;
using Xunit;

namespace NeoLauncher.Tests
{
	public class PlayTests : StaticFieldsTest
	{
		static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));

		[Fact]
		public void ServerListUrlForEachLanguageFromTheWebServer()
		{
			TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			ProcessStartInfo start = new ProcessStartInfo("php", "-S 127.0.0.1:" + port + " -t \"" + Path.Combine(Stubs, "www") + "\"");
			start.UseShellExecute = false;
			start.RedirectStandardError = true;
			Process php = Process.Start(start);
			try
			{
				for (int i = 0; i < 100; i++)
				{
					try { new TcpClient("127.0.0.1", port).Close(); break; }
					catch (SocketException) { Thread.Sleep(100); }
				}
				Config._webserverUrl = "http://127.0.0.1:" + port;
				Assert.Equal(Config._webserverUrl + "/server/serverlist.de", Connection.RequestServerList("de"));
				Assert.Equal(Config._webserverUrl + "/server/serverlist.uk", Connection.RequestServerList("en"));
				Assert.Equal(Config._webserverUrl + "/server/serverlist.fr", Connection.RequestServerList("fr"));
				Assert.Equal("SL_RequestStringFail", Connection.RequestServerList("xx"));
				Assert.Equal("SL_RequestStringFail", Connection.RequestServerList(""));
			}
			finally
			{
				php.Kill();
				php.WaitForExit();
			}
			Assert.Equal("SL_RequestStringFail", Connection.RequestServerList("de"));
		}

		[Fact]
		public void StarterAndCopyCubAreWrittenFromTheResourcesAndTheStarterGetsTheToken()
		{
			string client = Directory.CreateDirectory(Path.Combine(Folder, "Client")).FullName;
			string starterPath = Path.Combine(client, "neostarter.exe");
			string copybitchPath = Path.Combine(Folder, "CopyCub.dll");
			Assert.True(ByteUtilities.ByteArrayToFile(starterPath, ByteUtilities.ExtractResource("NeoLauncher.Resources.neostarter.bin")));
			Assert.True(ByteUtilities.ByteArrayToFile(copybitchPath, ByteUtilities.ExtractResource("NeoLauncher.Resources.copybitch.bin")));
			Assert.Equal(File.ReadAllBytes(Path.Combine(Stubs, "copybitch.bin")), File.ReadAllBytes(copybitchPath));

			ProcessStartInfo start = new ProcessStartInfo(starterPath, "-token:" + CryptUtilities.StringToMD5("abc") + " -masterAccount:tester");
			start.WorkingDirectory = client;
			start.UseShellExecute = false;
			Process.Start(start).WaitForExit();
			Assert.Contains("-token:900150983cd24fb0d6963f7d28e17f72 -masterAccount:tester", File.ReadAllText(Path.Combine(client, "neostarter.log")));
		}
	}
}
