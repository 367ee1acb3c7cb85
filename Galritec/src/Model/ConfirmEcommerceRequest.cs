/*
 * Carries the fields for confirming an order. It names the store, invoice number, series and key,
 * and the order ids that ConfirmEcommerceResult echoes back. It has no JSON attributes, so null
 * handling depends on the caller's serializer.
 */
namespace Galritec.Model
{
    public class ConfirmEcommerceRequest
    {
        public string StoreCode { get; set; }

        public string InvoiceNumber { get; set; }

        public string InvoiceSeries { get; set; }

        public string InvoiceKey { get; set; }

        public string StoreEmail { get; set; }

        public string OrderId { get; set; }

        public string EcommerceOrderId { get; set; }

        public string EcommerceOrderGroup { get; set; }

        public bool IgnoreInventory { get; set; }

        public string TransactionNumber { get; set; }

        public string CustomerDocument { get; set; }

        public string Remarks { get; set; }
    }
}
