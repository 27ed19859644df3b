using Utils;
using System;
using System.IO;
using System.Threading;

namespace NeoLauncher
{
	public class Config : IniReader
	{
		public static string _rootDir = System.Environment.CurrentDirectory;
		public static string _dataDir = _rootDir + @"\neolauncher\";
		public static string _configFile = _dataDir + "neolauncher.ini";
		public static string _logFile = _dataDir + "neolauncher.log";

		public static bool _showGui = false;
		public static string _launcherTitle;
		public static string _backgroundImage;
		public static string _languageGame;
		public static string _webserverUrl;
		public static string _serverlistUrl;
		
		public static void Load()
		{
			Require();

			try
			{
				Logger.WriteLine(LogState.Info, "Config found! Load File: {0}", _configFile);
				_launcherTitle = ReadValue("Launcher", "LauncherTitle", _configFile);
				_showGui = Convert.ToBoolean(ReadValue("Launcher", "ShowGui", _configFile));
				_backgroundImage = ReadValue("Launcher", "BackgroundImage", _configFile);
				_languageGame = ReadValue("Launcher", "LanguageGame", _configFile);
				_webserverUrl = ReadValue("Launcher", "WebServerUrl", _configFile);
			}
			catch (Exception ex)
			{
				Logger.WriteLine(LogState.Warn, "Unable to Load Config File: {0}", ex.Message);
				Thread.Sleep(3000);
				Environment.Exit(1);
			}
		}

		public static void Require()
		{
		    try
		    {
				if (!File.Exists(_configFile))
				{
					Logger.WriteLine(LogState.Info, "Config not found! Create File: {0}", _configFile);
					WriteValue("Launcher", "LauncherTitle", "[Tera-Online] {AlreRel.NeoLauncher_v2}", _configFile);
					WriteValue("Launcher", "ShowGui", "true", _configFile);
					WriteValue("Launcher", "BackgroundImage", "neo_v2-bg.png", _configFile);
					WriteValue("Launcher", "LanguageGame", "de", _configFile);
					WriteValue("Launcher", "WebServerUrl", "http://127.0.0.1", _configFile);
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLine(LogState.Warn, "Unable to Create Config File: {0}", ex.Message);
				Thread.Sleep(3000);
				Environment.Exit(1);
			}
		}
	}
}
