/*
 * Builds the payment-provider data window with a fresh view model as its DataContext.
 */
using System.Windows;

namespace Galritec.Framework.Message
{
    public partial class WindowPaymentProviderData : Window
    {
        public WindowPaymentProviderData()
        {
            InitializeComponent();
            this.DataContext = new WindowPaymentProviderDataViewModel();
        }
    }
}
