using System;
using System.Windows;

namespace Galritec.Integrador.Client
{
    /// <summary>
    /// Settings window; its DataContext is the MainWindowViewModel created in the markup.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            (DataContext as IDisposable)?.Dispose();
        }
    }
}
