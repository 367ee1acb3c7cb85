using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace Galritec.Integrador.Config.View
{
    /// <summary>
    /// Lógica de interacción para TicketDetails.xaml
    /// </summary>
    public partial class TicketDetails : Window
    {
        /// <summary>
        /// Opened modally by DifferencesCompare, which sets a TicketDetailsViewModel as
        /// DataContext.
        /// </summary>
        public TicketDetails()
        {
            InitializeComponent();
        }
    }
}
