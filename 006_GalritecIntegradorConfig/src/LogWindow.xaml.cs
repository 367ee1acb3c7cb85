using System.Windows;

namespace Galritec.Integrador.Config
{
    /// <summary>
    /// Interaction logic for LogWindow.xaml
    /// </summary>
    public partial class LogWindow : Window
    {
        public LogWindow()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Neither class carries data; raising the event is the whole message.
    /// </summary>
    public class ClientWindowEventArgs : System.EventArgs
    {
        public ClientWindowEventArgs()
        {
        }
    }

    public class MainWindowEventArgs : System.EventArgs
    {
        public MainWindowEventArgs()
        {
        }
    }
}
