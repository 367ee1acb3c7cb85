/*
 * Search filter for sales; the dates are nullable so either bound can be left out, while
 * CodeStatusSales and EmployeeId read as zero when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class SaleSearchRequest
    {
        public string SaleNumber { get; set; }

        public int CodeStatusSales { get; set; }

        public string CustomerName { get; set; }

        public DateTime? DateStart { get; set; }

        public DateTime? DateFinish { get; set; }

        public int EmployeeId { get; set; }
    }
}
