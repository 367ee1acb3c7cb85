/*
 * Password-confirmation window that disposes its AdmUsersViewModel when closed, so the view
 * model's lifetime ends with the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Galritec.Integrador.Config
{
    /// <summary>
    /// Interaction logic for ConfirmPassword.xaml
    /// </summary>
    public partial class ConfirmPassword : Window
    {
        public ConfirmPassword()
        {
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // With no DataContext set, closing disposes nothing.
            if(this.DataContext != null)
                (this.DataContext as AdmUsersViewModel).Dispose();

            var viewmodel = (AdmUsersViewModel)this.DataContext;
        }
    }
}
