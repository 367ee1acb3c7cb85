/*
 * Result of submitting an order: both order ids and the order group, receipt text, invoice store
 * code, a discount, and an optional split of the payment.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class SubmitEcommerceResult : GalritecApiResult
    {
        public string OrderId { get; set; }
        public string EcommerceOrderId { get; set; }
        public string EcommerceOrderGroup { get; set; }
        public string Receipt { get; set; }
        public string InvoiceStoreCode { get; set; }
        public decimal EcommerceDiscount { get; set; }
        /// <summary>
        /// Json.NET leaves this member out of the output while it is null, so the field appears
        /// only when an existing order id is set.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string ExistingOrderId { get; set; }

        public IList<PaymentSplit> PaymentSplit { get; set; }
    }

    /// <summary>
    /// One share of a split payment, pairing a CNPJ string with a value and a percentage.
    /// </summary>
    public class PaymentSplit
    {
        public string CNPJ { get; set; }
        public decimal Value { get; set; }
        public decimal Percentage { get; set; }
    }
}
