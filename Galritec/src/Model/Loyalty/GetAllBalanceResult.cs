/*
 * Paged balance listing of per-customer totals, reserved amounts and optional expiration data;
 * ExpirationDays is derived on each read.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Galritec.Model.Loyalty
{
    public class GetAllBalanceResult : ApiPageResult
    {
        /// <summary>
        /// Starts as an empty list, so readers can enumerate it before anything is added.
        /// </summary>
        public List<CustomerBalance> CustomerBalanceList { get; set; } = new List<CustomerBalance> { };
    }

    public class CustomerBalance
    {
        public string LoyaltyProgramName { get; set; }

        public string CustomerDocument { get; set; }
        public string CustomerName { get; set; }

        public decimal TotalBalance { get; set; }
        public decimal TotalValue { get; set; }

        public decimal ReservedTotalBalance { get; set; }
        public decimal ReservedTotalValue { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public decimal? ExpirationBalance { get; set; }
        public decimal? ExpirationValue { get; set; }

        /// <summary>
        /// Whole days from DateTimeBrazil.Today to ExpirationDate; TimeSpan.Days truncates toward
        /// zero, so 1.75 days gives 1, and a date 3 days past gives -3. Null when no date is set,
        /// and recomputed on every read, so it changes as days pass.
        /// </summary>
        public int? ExpirationDays
        {
            get
            {
                if (ExpirationDate == null)
                    return null;

                int days = ((DateTime)ExpirationDate).Subtract(DateTimeBrazil.Today).Days;
                return days;
            }
        }

        public string TenantName { get; set; }


    }
}
