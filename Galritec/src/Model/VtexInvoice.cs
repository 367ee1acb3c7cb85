/*
 * Invoice payload whose lower-case member names Json.NET writes unchanged. It holds type, number,
 * courier, tracking data, items, a string issuance date and an int value.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class VtexInvoice
    {
        public string type { get; set; }
        public string invoiceNumber { get; set; }
        public string courier { get; set; }
        public string trackingNumber { get; set; }
        public string trackingUrl { get; set; }
        public List<VtexInvoiceItem> items { get; set; }
        public string issuanceDate { get; set; }
        public int invoiceValue { get; set; }
    }
}
