/*
 * Flat row for a sale listing, with plain auto-properties and no base class; SaleState is plain
 * text, and both dates are nullable so either can be absent.
 */
using System;

namespace Galritec.Model
{
    public class SaleListResult
    {
        public long SaleId { get; set; }

        public string SaleNumber { get; set; }

        public decimal TotalQuantity { get; set; }

        public string SaleState { get; set; }

        public decimal Total { get; set; }

        public DateTime? CancelDateTime { get; set; }

        public DateTime? CreationDate { get; set; }

        public string CustomerName { get; set; }

        public string EmployeeName { get; set; }
    }
}
