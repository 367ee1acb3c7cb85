/*
 * Asks to submit a pre-sale to e-commerce with a list of item shipping details.
 */
namespace Galritec.Model
{
    public class PreSaleSubmitEcommerceRequest
    {
        public int PreSaleId { get; set; }

        public System.Collections.Generic.List<PreSaleSubmitEcommerceItemRequest> ShippingDetail { get; set; }
    }
}
