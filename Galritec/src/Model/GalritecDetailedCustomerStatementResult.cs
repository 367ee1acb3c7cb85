/*
 * One line of a customer's detailed statement, joining sale data with credit, debit and expiry of
 * points and their values, plus the balance after the line and at end of day. Every member is a
 * plain auto-property with no logic.
 */
using System;

namespace Galritec.Model
{
    public class GalritecDetailedCustomerStatementResult : GalritecApiResult
    {
        public DateTime Date { get; set; }
        public String StoreCode { get; set; }
        public String StoreName { get; set; }
        public DateTime SaleDate { get; set; }
        public String SaleNumber { get; set; }
        public decimal Total { get; set; }
        public String Nsu { get; set; }
        public String CategoryName { get; set; }
        /// <summary>
        /// TransactionType is a byte, so it holds 0 to 255, and no mapping of its values is given
        /// here.
        /// </summary>
        public byte TransactionType { get; set; }
        public DateTime ValidDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool Expired { get; set; }
        public decimal CreditPoints { get; set; }
        public decimal DebitPoints { get; set; }
        public decimal ExpiredPoints { get; set; }
        public decimal CreditValue { get; set; }
        public decimal DebitValue { get; set; }
        public decimal ExpiredValue { get; set; }
        public decimal CurrentBalance { get; set; }
        public decimal CurrentValue{get;set;}
        public decimal EndOfDayBalance { get; set; }
        public decimal EndOfDayValue { get; set; }
        public decimal SaleTotal { get; set; }
        public decimal CampaignDiscount { get; set; }
        public int SaleId { get; set; }

    }
}
