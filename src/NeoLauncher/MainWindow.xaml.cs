using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Threading;
using NeoLauncher.Properties;
using Utils;
using Network;

namespace NeoLauncher
{
    public partial class MainWindow : System.Windows.Window
    {
        public int LauncherMode { get; set; }
        public bool isLoggedIn { get; set; }
        public bool Wait4GameStart { get; set; }

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Config.Load();
            SetLanguageComboBox();
            this.Title = Config._launcherTitle;

            try
            {
                var brush = new ImageBrush();
                brush.ImageSource = new BitmapImage(new Uri(Config._dataDir + Config._backgroundImage));
                this.Background = brush;
            }
            catch
            {
            }

            this.LauncherMode = 0;
            SetLauncherMode();
        }

        void SetLanguageComboBox()
        {
            this.LanguageComboBox.Items.Clear();
            this.LanguageComboBox.Items.Add("English");
            this.LanguageComboBox.Items.Add("German");
            this.LanguageComboBox.Items.Add("French");
            
            string i = Config._languageGame;
            if (i == "en") { i = "English"; }
            if (i == "de") { i = "German" ;}
            if (i == "fr") { i = "French" ;}
            this.LanguageComboBox.SelectedItem = i;
        }

        private void LanguageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.LanguageComboBox.SelectedItem == null) { return; }
            string i = this.LanguageComboBox.SelectedItem.ToString();
            if (i == "English") { i = "en"; }
            if (i == "German") { i = "de"; }
            if (i == "French") { i = "fr"; }

            Config._languageGame = i;
            IniReader.WriteValue("Launcher", "LanguageGame", Config._languageGame, Config._configFile);
        }

        void SetLauncherMode()
        {
            if (this.LauncherMode == 0)
            {
                this.btn_Play.Visibility = Visibility.Hidden;
            }
            if (this.LauncherMode == 1)
            {
                this.btn_Play.Visibility = Visibility.Visible;
                this.btn_Login.Visibility = Visibility.Hidden;

                this.inputUsername.Visibility = Visibility.Hidden;
                this.inputPassword.Visibility = Visibility.Hidden;
                this.inputUsername.IsReadOnly = true;
                this.label_LoginMessage.Content = "Welcome... " + inputUsername.Text;
            }
        }

        private void btn_Login_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Logger.WriteLine(LogState.Info, "Connecting Authorization WebSite: {0}", Config._webserverUrl + "/auth.php");

                if (!Connection.RequestWebLogin(this.inputUsername.Text, this.inputPassword.Password))
                {
                    return;
                }

                this.isLoggedIn = true;
                if (this.isLoggedIn)
                {
                    this.LauncherMode = 1;
                    SetLauncherMode();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLine(LogState.Warn, ex.Message);
                System.Windows.MessageBox.Show("Authorization failed!", "Error!");
            }
        }
            
        private void btn_Play_Click(object sender, RoutedEventArgs e)
        {
            Config._serverlistUrl = Connection.RequestServerList(Config._languageGame);
            if (Config._serverlistUrl != "SL_RequestStringFail")
            {
                try
                {
                    KillStarterProcess();
                    Thread.Sleep(100);

                    DeleteStarterExe();
                    Thread.Sleep(250);

                    CreateStarterExe();
                    Thread.Sleep(500);
                    
                    string _CommandLine = "-token:" + CryptUtilities.StringToMD5(this.inputPassword.Password) + " -serverlist:" + Config._serverlistUrl + " -accountBits:0x7ff09f0001 -masterAccount:" + this.inputUsername.Text + " -permissions:0 -accessLevel:1 -lastServerInfo:0 -serversInfo:{\\\"id\\\":\\\"1\\\",\\\"char_count\\\":\\\"0\\\"}";
                    ProcessStartInfo _ProcessStartInfo = new ProcessStartInfo();

                    _ProcessStartInfo.FileName = Environment.CurrentDirectory + @"\Client\neostarter.exe";
                    _ProcessStartInfo.WorkingDirectory = Environment.CurrentDirectory + @"\Client\";
                    _ProcessStartInfo.Arguments = _CommandLine;

                    _ProcessStartInfo.UseShellExecute = false;
                    _ProcessStartInfo.CreateNoWindow = true;
                    _ProcessStartInfo.RedirectStandardOutput = true;
                    _ProcessStartInfo.RedirectStandardError = true;
                    _ProcessStartInfo.RedirectStandardInput = true;

                    Process.Start(_ProcessStartInfo);
                    Thread.Sleep(1000);

                    Thread _CheckTeraGameThead = new Thread(CheckTeraProcess);
                    _CheckTeraGameThead.Start();
                }
                catch (Exception ex)
                {
                    Logger.WriteLine(LogState.Warn, "Error: GameStart failed!\n{0}", ex.Message);
                    Environment.Exit(0);
                }
            }
            else
            {
            	Logger.WriteLine(LogState.Warn, "Error: Receiving ServerListUrl: {0}", Config._serverlistUrl);
            }
        }
        
        private void inputUsername_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!this.isLoggedIn)
            {
                this.inputUsername.Text = "";
            }
        }

        private void inputPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!this.isLoggedIn)
            {
                this.inputPassword.Password = "";
            }
        }
        
       private void Window_Closed(object sender, EventArgs e)
       {
       		Environment.Exit(0);
       }
        
        public void KillStarterProcess()
        {
            Process[] RunningProcess = Process.GetProcesses();
            foreach (Process process in RunningProcess)
            {
                if (process.ProcessName.Contains("neostarter"))
                {
                	Logger.WriteLine(LogState.Info, "NeoLauncher_v2 Starter found, run Kill Process...");
                    try
                    {
                        Process[] WinProcess = Process.GetProcessesByName("neostarter");
                        foreach (Process process2 in WinProcess)
                        {
                            process2.Kill();
                        	Logger.WriteLine(LogState.Info, "NeoLauncher_v2 Kill Starter Process Successfull!");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLine(LogState.Info, "NeoLauncher Starter Kill Process Failed! \n {0}", ex.Message);
                    }
                }
            }
        }
               
        public void CheckTeraProcess()
        {
            this.Wait4GameStart = true;
            while (this.Wait4GameStart)
            {
                try
                {
                    Process[] RunningProcess = Process.GetProcesses();
                    foreach (Process process in RunningProcess)
                    {
                        if (process.ProcessName.Contains("TERA"))
                        {
                            Logger.WriteLine(LogState.Info, "Tera found, Kill Starter Process!");
                            
                            KillStarterProcess();
                            Thread.Sleep(250);
                            
                            this.Wait4GameStart = false;
                            
                            DeleteStarterExe();
                        }
                    }
                }
                catch { }
            }
        }
        
        public void CreateStarterExe()
        {
            string starterPath = Environment.CurrentDirectory + @"\Client\neostarter.exe";
            string copybitchPath = Environment.CurrentDirectory + @"\CopyCub.dll";

            if (!File.Exists(starterPath))
            {
                Logger.WriteLine(LogState.Info, "Create NeoLauncher_v2 Starter: {0}", starterPath);
                byte[] _TempByteArray = ByteUtilities.ExtractResource("NeoLauncher.Resources.neostarter.bin");
                ByteUtilities.ByteArrayToFile(starterPath, _TempByteArray);
                Thread.Sleep(250);
                
                Logger.WriteLine(LogState.Info, "NeoLauncher_v2 Own3d CopyBiatch: {0}", copybitchPath);
                byte[] _copybitchss = ByteUtilities.ExtractResource("NeoLauncher.Resources.copybitch.bin");
                ByteUtilities.ByteArrayToFile(copybitchPath, _copybitchss);
                Thread.Sleep(250);
            }
            else
            {
            	Logger.WriteLine(LogState.Info, "Failed! Create NeoLauncher_v2 Starter: {0}", starterPath);
            }
        }

        public void DeleteStarterExe()
        {
            string starterPath = Environment.CurrentDirectory + @"\Client\neostarter.exe";
            if (File.Exists(starterPath))
            {
            	Logger.WriteLine(LogState.Info, "Delete NeoLauncher_v2 Starter: {0}", starterPath);
                File.Delete(starterPath);
                Thread.Sleep(250);
            }
            else
            {
            	Logger.WriteLine(LogState.Info, "NeoLauncher Starter: {0} not found!", starterPath);
            }
        }       
    }
}
