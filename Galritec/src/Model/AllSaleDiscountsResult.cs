using System.Collections.ObjectModel;

namespace Galritec.Model
{
    /// <summary>
    /// Consulta de todos os descontos de uma venda
    /// </summary>
    public class AllSaleDiscountsResult : GalritecApiResult
    {
        /// <summary>
        /// This list is not initialized, so it stays null until one is assigned. Assigning a new
        /// list raises a notification. Adding or removing items raises only the collection's own
        /// events.
        /// </summary>
        private ObservableCollection<SaleItemDiscountDetails> _SaleItemDiscountList;
        /// <summary>
        /// Lista de todos os descontos da venda
        /// </summary>
        public ObservableCollection<SaleItemDiscountDetails> SaleItemDiscountList
        {
            get { return _SaleItemDiscountList; }
            set
            {
                this.SetProperty<ObservableCollection<SaleItemDiscountDetails>>(ref _SaleItemDiscountList, value, "SaleItemDiscountList");
            }
        }

        /// <summary>
        /// This is the sale-wide discount. It is kept apart from the per-item discounts in the list
        /// above.
        /// </summary>
        private decimal _SaleDiscount;
        /// <summary>
        /// Desconto geral da venda
        /// </summary>
        public decimal SaleDiscount
        {
            get { return _SaleDiscount; }
            set
            {
                this.SetProperty<decimal>(ref _SaleDiscount, value, "SaleDiscount");
            }
        }
    }
}
