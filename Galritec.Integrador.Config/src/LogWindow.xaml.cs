/*
 * Declares two EventArgs subclasses without members, so raising their events signals only that
 * something happened.
 */
using System.Windows;

namespace Galritec.Integrador.Config
{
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
