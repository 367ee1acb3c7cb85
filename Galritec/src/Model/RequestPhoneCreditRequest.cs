/*
 * Request for a phone credit. It names the store sale by StoreCode, SaleDate and SaleNumber, and
 * the target by OperatorCode, ProductCode, AreaCode and PhoneNumber, with a decimal Value.
 */
using System;

namespace Galritec.Model
{
    public class RequestPhoneCreditRequest
    {
        public string TransactionNumber { get; set; }

        public string StoreCode { get; set; }

        public DateTime SaleDate { get; set; }

        public string SaleNumber { get; set; }

        public string OperatorCode { get; set; }

        public string ProductCode { get; set; }

        public string AreaCode { get; set; }

        public string PhoneNumber { get; set; }

        public decimal Value { get; set; }
    }
}
