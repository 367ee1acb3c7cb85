/*
 * Outcome of a credit transaction as a GalritecApiResult, adding the transaction id and number,
 * the points and values credited and debited, the receipt text and whether the transaction awaits
 * approval.
 */
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class CreditTransactionResult : GalritecApiResult
    {
        public int TransactionId { get; set; }
        public string TransactionNumber { get; set; }
        public decimal CreditPoints { get; set; }
        public decimal CreditValue { get; set; }
        public decimal DebitPoints { get; set; }
        public decimal DebitValue { get; set; }
        public string ReceiptText { get; set; }
        public bool AwaitingApproval { get; set; }

        public CreditTransactionResult()
        {

        }




    }
}
