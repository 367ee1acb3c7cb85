/*
 * Balance of one Document in one loyalty program as of BalanceDate, given as three Balance fields
 * and three matching Value fields. Totals are stored as received, and nothing computes
 * TotalBalance from CurrentBalance plus ReservedBalance. With 100 current and 20 reserved, a
 * TotalBalance of 120 holds only if the sender set it that way.
 */
using System;

namespace Galritec.Model
{
    public class StatisticsProgramBalance : GalritecApiResult
    {
        private int _LoyaltyProgramId;
        private string _LoyaltyProgramName;
        private string _Document;
        private DateTime _BalanceDate;
        private decimal _CurrentBalance;
        private decimal _ReservedBalance;
        private decimal _TotalBalance;
        private decimal _CurrentValue;
        private decimal _ReservedValue;
        private decimal _TotalValue;
        /// <summary>
        /// FirstExpiration is nullable, so a balance can carry no expiration date.
        /// </summary>
        private DateTime? _FirstExpiration;



        public int LoyaltyProgramId { get => _LoyaltyProgramId; set => _LoyaltyProgramId = value; }
        public string LoyaltyProgramName { get => _LoyaltyProgramName; set => _LoyaltyProgramName = value; }
        public string Document { get => _Document; set => _Document = value; }
        public DateTime BalanceDate { get => _BalanceDate; set => _BalanceDate = value; }
        public decimal CurrentBalance { get => _CurrentBalance; set => _CurrentBalance = value; }
        public decimal ReservedBalance { get => _ReservedBalance; set => _ReservedBalance = value; }
        public decimal TotalBalance { get => _TotalBalance; set => _TotalBalance = value; }
        public decimal CurrentValue { get => _CurrentValue; set => _CurrentValue = value; }
        public decimal ReservedValue { get => _ReservedValue; set => _ReservedValue = value; }
        public decimal TotalValue { get => _TotalValue; set => _TotalValue = value; }
        public DateTime? FirstExpiration { get => _FirstExpiration; set => _FirstExpiration = value; }
    }
}
