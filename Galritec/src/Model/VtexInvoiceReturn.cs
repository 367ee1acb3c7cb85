/*
 * Result returned for an invoice, holding a date, an order id and a receipt.
 */
using System;

namespace Galritec.Model
{
    public class VtexInvoiceReturn : GalritecApiResult
    {
        public DateTime date { get; set; }
        public string orderId { get; set; }
        public string receipt { get; set; }
    }
}
