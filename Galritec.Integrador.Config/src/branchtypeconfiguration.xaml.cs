/*
 * Code-behind for a window whose view model loads its lists each time a DataContext is assigned
 * and refreshes dependent values when a company or network option is selected.
 */
using System.Windows;
using System.Windows.Controls;

namespace Galritec.Integrador.Config
{
    /// <summary>
    /// Interaction logic for BranchTypeConfiguration.xaml
    /// </summary>
    public partial class BranchTypeConfiguration : Window
    {
        public BranchTypeConfiguration()
        {
            this.InitializeComponent();
            this.DataContextChanged += BranchTypeConfiguration_DataContextChanged;

        }
        private void BranchTypeConfiguration_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (DataContext as BranchTypeConfigurationViewModel)?.LoadLists();
        }

        private void cbxLstOptMultiCompany_Selected(object sender, RoutedEventArgs e)
        {
            // Skips the refresh when nothing is selected, such as when the selection is cleared.
            if (cbxLstOptMultiCompany.SelectedValue!=null)
                ((BranchTypeConfigurationViewModel)DataContext).GetListValuesComboboxByCompanyOrRede();           
        }
    }
}
