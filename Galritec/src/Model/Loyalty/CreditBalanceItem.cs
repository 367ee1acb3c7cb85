/*
 * Record of one credit transaction's remaining points, their value and expiry date.
 */
using System;

namespace Galritec.Model.Loyalty
{
    public class CreditBalanceItem
    {
        public string TransactionNumber { get; set; }
        public decimal AvailablePoints { get; set; }
        public decimal AvailableValue { get; set; }
        public DateTime ExpirationDate { get; set; }
    }
}
