/*
 * Result pairing a pre-sale with one item discount record.
 */
namespace Galritec.Model
{
    public class SetItemDiscountResult : GalritecApiResult
    {
        public PreSaleResult PreSale { get; set; }
        public PreSaleItemDiscountResult PreSaleItemDiscount { get; set; }
    }
}
