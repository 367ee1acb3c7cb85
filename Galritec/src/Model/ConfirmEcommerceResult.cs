/*
 * Extends GalritecApiResult with the three order ids also sent in ConfirmEcommerceRequest.
 */
namespace Galritec.Model
{
    public class ConfirmEcommerceResult: GalritecApiResult
    {
        public string OrderId { get; set; }

        public string EcommerceOrderId { get; set; }

        public string EcommerceOrderGroup { get; set; }
    }
}
