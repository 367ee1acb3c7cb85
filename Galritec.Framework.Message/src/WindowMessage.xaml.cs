/*
 * Builds the message box and gives its view model this window to close.
 */
using System.Windows;

namespace Galritec.Framework.Message
{
    public partial class WindowMessage : Window
    {
        public WindowMessage()
        {
            InitializeComponent();
            this.DataContext = new WindowMessageViewModel { Window = this };
        }
    }
}
