using System.Windows;

namespace NeoLauncher
{
    public partial class ErrorWindow : System.Windows.Window
    {
        public ErrorWindow()
        {
            InitializeComponent();
        }
    }
}
