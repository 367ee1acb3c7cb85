/*
 * Extends DiscountModel with a collection of SaleItemRequest entries, which the constructor
 * creates empty so callers can add to it at once.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class SaleDiscountResult : DiscountModel
    {
        public SaleDiscountResult()
        {
            SaleItem = new ObservableCollection<SaleItemRequest>();
        }

        public ObservableCollection<SaleItemRequest> SaleItem
        {
            get => _SaleItem;
            set => SetProperty(ref _SaleItem, value);
        }
        private ObservableCollection<SaleItemRequest> _SaleItem;
    }
}
