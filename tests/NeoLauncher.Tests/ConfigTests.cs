using System.IO;
using Utils;
using Xunit;

namespace NeoLauncher.Tests
{
	public class ConfigTests : StaticFieldsTest
	{
		[Fact]
		public void LoadWritesTheDefaultsWhereTheFileIsMissingAndReadsAChangedValue()
		{
			Config._configFile = Path.Combine(Folder, "neolauncher.ini");
			Config.Load();
			Assert.True(File.Exists(Config._configFile));
			Assert.Equal("[Tera-Online] {AlreRel.NeoLauncher_v2}", Config._launcherTitle);
			Assert.True(Config._showGui);
			Assert.Equal("neo_v2-bg.png", Config._backgroundImage);
			Assert.Equal("de", Config._languageGame);
			Assert.Equal("http://127.0.0.1", Config._webserverUrl);

			File.WriteAllText(Config._configFile, File.ReadAllText(Config._configFile).Replace("ShowGui=true", "ShowGui=false"));
			Config.Load();
			Assert.False(Config._showGui);
		}

		[Fact]
		public void GameLanguageWrittenAsTheComboBoxWritesItIsLoadedNext()
		{
			Config._configFile = Path.Combine(Folder, "neolauncher.ini");
			Config.Load();
			IniReader.WriteValue("Launcher", "LanguageGame", "fr", Config._configFile);
			Config.Load();
			Assert.Equal("fr", Config._languageGame);
			Assert.True(Config._showGui);
			Assert.Equal("neo_v2-bg.png", Config._backgroundImage);
			Assert.Equal("http://127.0.0.1", Config._webserverUrl);
		}
	}
}
