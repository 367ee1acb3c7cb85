/*
 * Request to change a sale item's quantity, which is a decimal rather than a whole number.
 */
namespace Galritec.Model
{
    public class ChangeItemQuantityRequest : GalritecApiResult
    {
        public int ManagerId { get; set; }

        public long SaleItemId { get; set; }

        public decimal Quantity { get; set; }
    }
}
