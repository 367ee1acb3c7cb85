/*
 * Result pairing a pre-sale with a pre-sale discount record.
 */
namespace Galritec.Model
{
    public class SetDiscountResult : GalritecApiResult
    {
        public PreSaleResult PreSale { get; set; }
        public PreSaleDiscountResult PreSaleDiscount { get; set; }
    }
}
