/*
 * Carries status flags, carrier tracking and invoice data keyed by a store code and an int request
 * id. InvoiceDate is nullable, while InvoiceValue is a plain decimal that defaults to 0, so only
 * the date can show that no invoice was given.
 */
namespace Galritec.Model
{
    public class LocalRequest
    {
        public string StoreCode { get; set; }
        public int RequestId { get; set; }

        public bool ReadyForHandling { get; set; }
        public bool Delivered { get; set; }

        public bool Cancel { get; set; }

        public string CarrierName { get; set; }
        public string TrackingNumber { get; set; }

        public string InvoiceNumber { get; set; }

        public string InvoiceKey { get; set; }

        public System.DateTime? InvoiceDate { get; set; }

        public decimal InvoiceValue { get; set; }

        public bool PartialInvoice { get; set; }
    }
}
