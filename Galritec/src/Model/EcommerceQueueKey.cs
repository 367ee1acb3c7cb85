/*
 * Carries a tenant id, order id, store code and sequence, together with a cancel flag, carrier and
 * tracking data, invoice details, the list of invoiced barcodes, and a byte status.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class EcommerceQueueKey : GalritecApiResult
    {
        public int TenantId { get; set; }

        public string OrderId { get; set; }

        public string StoreCode { get; set; }

        public int Sequence { get; set; }

        public bool Cancel { get; set; }

        public string Carrier { get; set; }

        public string Tracking { get; set; }

        public string TrackingUrl { get; set; }

        public string InvoiceNumber { get; set; }

        public string InvoiceKey { get; set; }

        /// <summary>
        /// Nullable, unlike InvoiceValue, so an entry without an invoice date holds null while
        /// InvoiceValue defaults to 0.
        /// </summary>
        public DateTime? InvoiceDate { get; set; }

        public decimal InvoiceValue { get; set; }

        public List<string> InvoicedBarcodes { get; set; }

        public byte Status { get; set; }
    }
}
