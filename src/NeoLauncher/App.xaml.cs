using System;
using System.Windows;
using System.Runtime.InteropServices;
using Utility.CommandLine;
using Utils;

namespace NeoLauncher
{
    public partial class App : System.Windows.Application
    {
        [DllImport("kernel32")]
        static extern int AllocConsole();

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Config.Load();
            MainWindow MainDialog = new MainWindow();
            ErrorWindow ErrorDialog = new ErrorWindow();
            Arguments arg = new Arguments(e.Args);
            
            if (arg["gui"] != null)
            {
                if (arg["debug"] != null)
                {
                    Logger.DebugMode = true;
                    AllocConsole();
                    Console.Title = "debug";
                    Logger.Load();
                }
                MainDialog.Show();
                return;
            }

            if (Config._showGui)
            {
                MainDialog.Show();
            }
            else
            {
                ErrorDialog.Show();
                Environment.Exit(0);
                return;
            }
        }
    }
}
