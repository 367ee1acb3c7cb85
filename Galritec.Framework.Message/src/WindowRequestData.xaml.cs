/*
 * Builds the request dialog with a fresh view model bound as its DataContext.
 */
using System.Windows;

namespace Galritec.Framework.Message
{
    public partial class WindowRequestData : Window
    {
        public WindowRequestData()
        {
            InitializeComponent();
            this.DataContext = new WindowRequestDataViewModel();
        }
    }
}
