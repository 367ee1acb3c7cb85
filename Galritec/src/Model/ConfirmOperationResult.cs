/*
 * API result of confirming a pre-sale: customer document, service URL, quantity and money totals,
 * transaction number and e-commerce confirmations.
 */
namespace Galritec.Model
{
    public class ConfirmOperationResult : Framework.Model.GalritecApiResult
    {
        public int PreSaleId { get; set; }

        public string CustomerDocument { get; set; }

        public string UrlWebService { get; set; }

        public decimal TotalQuantity { get; set; }

        public decimal Total { get; set; }

        public decimal Value { get; set; }

        public string TransactionNumber { get; set; }

        /// <summary>
        /// No initializer, so this stays null until assigned.
        /// </summary>
        public System.Collections.Generic.List<ConfirmEcommerceResult> EcommerceConfirm { get; set; }

    }
}
