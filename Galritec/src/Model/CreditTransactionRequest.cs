/*
 * Request for a credit or debit transaction on a customer, carrying the values, type, target,
 * store and customer data. DocumentIsValid and TransactionTypeIsValid let a caller check the
 * request before it is processed.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using Galritec;
using System.Linq.Expressions;
using System.Linq;

namespace Galritec.Model
{
    public class CreditTransactionRequest
    {

        public CreditTransactionRequest()
        {
            HaveStore = !StoreCode.IsNullOrEmpty();
        }

        public bool AutoApproved { get; set; }
        public string CustomerName { get; set; } = null;
        public string CustomerEmail { get; set; } = null;
        public string CustomerDocument { get; set; }
        public string StoreCode { get; set; }
        public bool HaveStore { get; set; }
        public string TransactionNumber { get; set; }
        public TransactionTypeEnum TransactionType { get; set; }
        public TargetEnum Target { get; set; }
        public bool RankingOnly { get; set; }
        public decimal CreditValue { get; set; }
        public decimal DebitValue { get; set; }
        public string Token { get; set; }
        public string Code { get; set; }
        public string Comments { get; set; }
        public decimal SaleValue { get; set; }



        /// <summary>
        /// Returns false for a null or empty document. Otherwise it reduces the document with
        /// StringExtension.DigitsOnly, trims it, and accepts it when either the CPF or the CNPJ
        /// check passes. The result is true only if at least one of the two checks succeeds.
        /// </summary>
        public bool DocumentIsValid()
        {
            if (CustomerDocument.IsNullOrEmpty())
            {
                return false;
            }

            var _documentType = StringExtension.DigitsOnly(CustomerDocument).Trim();

            if (!_documentType.IsValidCPF() && !_documentType.IsValidCNPJ())
                return false;

            return true;
        }

        /// <summary>
        /// Returns true when the given list holds the current TransactionType. An empty list gives
        /// false, and a null list makes Any throw ArgumentNullException.
        /// </summary>
        public bool TransactionTypeIsValid(TransactionTypeEnum[] ValidTransactionTypeList)
        {
            return ValidTransactionTypeList.Any(it => it.Equals(this.TransactionType));
        }


    }
}
