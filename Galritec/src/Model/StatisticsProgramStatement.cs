/*
 * One loyalty-program movement for a sale, identified by StoreCode, SaleNumber and SaleDateTime.
 * It carries Document and Category, the sale Subtotal and Total, and credit and debit amounts in
 * separate points and value fields. All accessors wrap private fields directly.
 */
using System;

namespace Galritec.Model
{
    public class StatisticsProgramStatement : GalritecApiResult
    {
        private string _StoreCode;
        private string _SaleNumber;
        private DateTime _SaleDateTime;
        private int _LoyaltyProgramId;
        private string _LoyaltyProgramName;
        private string _Document;
        private string _Category;
        /// <summary>
        /// Subtotal and Total are independent decimals, and nothing checks how Total relates to
        /// Subtotal.
        /// </summary>
        private decimal _Subtotal;
        private decimal _Total;
        /// <summary>
        /// Credits and debits sit in separate non-nullable fields and no net amount is computed.
        /// For 50 credit points and 10 debit points, a caller must subtract to get the net of 40.
        /// </summary>
        private decimal _CreditPoints;
        private decimal _DebitPoints;
        private decimal _CreditValue;
        private decimal _DebitValue;




        public string StoreCode { get => _StoreCode; set => _StoreCode = value; }
        public string SaleNumber { get => _SaleNumber; set => _SaleNumber = value; }
        public DateTime SaleDateTime { get => _SaleDateTime; set => _SaleDateTime = value; }
        public int LoyaltyProgramId { get => _LoyaltyProgramId; set => _LoyaltyProgramId = value; }
        public string LoyaltyProgramName { get => _LoyaltyProgramName; set => _LoyaltyProgramName = value; }
        public string Document { get => _Document; set => _Document = value; }
        public string Category { get => _Category; set => _Category = value; }
        public decimal Subtotal { get => _Subtotal; set => _Subtotal = value; }
        public decimal Total { get => _Total; set => _Total = value; }
        public decimal CreditPoints { get => _CreditPoints; set => _CreditPoints = value; }
        public decimal DebitPoints { get => _DebitPoints; set => _DebitPoints = value; }
        public decimal CreditValue { get => _CreditValue; set => _CreditValue = value; }
        public decimal DebitValue { get => _DebitValue; set => _DebitValue = value; }
    }
}
