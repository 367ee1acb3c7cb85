/*
 * Shows a grid of sale differences, and clicking a cell whose row Type contains "+" opens a modal
 * ticket details window for that row's sale. The row's sale date, store code and sale number are
 * read by property name through reflection and passed to the dialog's view model.
 */
using Galritec.Integrador.Config.Model;
using Galritec.Integrador.Config.Model.Sale.Analytical;
using Galritec.Integrador.Config.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Galritec.Integrador.Config.View
{
    /// <summary>
    /// Lógica interna para DifferencesCompare.xaml
    /// </summary>
    public partial class DifferencesCompare : Window
    {
        public List<SaleAnalyticalBdResult> _AnalyticalErpSale;

        public DifferencesCompare()
        {
            InitializeComponent();
        }

        private void CellClicked(object sender, MouseButtonEventArgs e)
        {
            var type = GetSelectedCellValues("Type");
            if (type != null && type.Contains("+"))
            {
                // The wait cursor covers building the view model and window, and is cleared before
                // ShowDialog, which blocks until the dialog closes.
                Mouse.OverrideCursor = Cursors.Wait;
                TicketDetailsViewModel mv = new TicketDetailsViewModel()
                {
                    SaleDate = DateTime.Parse(GetSelectedCellValues("SaleDate")),
                    Store = GetSelectedCellValues("StoreCode"),
                    SaleNumber = GetSelectedCellValues("SaleNumber"),
                };
                TicketDetails tk = new TicketDetails
                {
                    Owner = Window.GetWindow(this),
                    DataContext = mv,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                Mouse.OverrideCursor = null;
                tk.ShowDialog();
            }
        }

        /// <summary>
        /// Uses the row of the first selected cell; returns null when nothing is selected, the row
        /// is not a SaleAnalyticalCompareResult, or the value is null. columnName must match a
        /// public property name of that row type.
        /// </summary>
        public string GetSelectedCellValues(string columnName)
        {
            if (DataDifferences.SelectedCells.Count == 0) return null;
            var cellInfo = DataDifferences.SelectedCells[0];

            var rowItem = cellInfo.Item as SaleAnalyticalCompareResult;
            if (rowItem == null || columnName == null) return null;

            var value = rowItem.GetType().GetProperty(columnName).GetValue(rowItem, null);
            return value == null ? null : value.ToString();
        }
    }
}
