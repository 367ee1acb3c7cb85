/*
 * Extends DiscountModel with the id of one sale item, stored as a long and set through
 * SetProperty.
 */
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class SaleItemDiscountRequest : DiscountModel
    {
        public long SaleItemId
        {
            get => _SaleItemId;
            set => SetProperty(ref _SaleItemId, value);
        }
        private long _SaleItemId;
    }
}
