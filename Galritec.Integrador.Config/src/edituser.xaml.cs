using System.Windows;
using System.Windows.Controls;

namespace Galritec.Integrador.Config
{
    /// <summary>
    /// Interaction logic for EditUser.xaml
    /// </summary>
    public partial class EditUser : Window
    {
        public EditUser()
        {
            // Only loads the markup; nothing here sets the data context.
            InitializeComponent();
        }
    }
}
