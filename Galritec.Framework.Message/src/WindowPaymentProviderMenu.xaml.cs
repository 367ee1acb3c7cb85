/*
 * Builds the payment-provider menu window and hands this window to its new view model.
 */
using System.Windows;

namespace Galritec.Framework.Message
{
    public partial class WindowPaymentProviderMenu : Window
    {
        public WindowPaymentProviderMenu()
        {
            InitializeComponent();
            this.DataContext = new WindowPaymentProviderMenuViewModel { Window = this };
        }
    }
}
