/*
 * Result of submitting a pre-sale to e-commerce: customer document, service URL, value,
 * transaction number and a list of per-order results.
 */
namespace Galritec.Model
{
    public class PreSaleSubmitEcommerceResult : Framework.Model.GalritecApiResult
    {
        public int PreSaleId { get; set; }

        public string CustomerDocument { get; set; }

        public string UrlWebService { get; set; }

        public decimal Value { get; set; }

        public string TransactionNumber { get; set; }

        public System.Collections.Generic.List<PreSaleSubmitEcommerceItemResult> EcommerceOrder { get; set; }

    }
}
