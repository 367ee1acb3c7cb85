/*
 * Declares a pre-sale payment record, a request to add a payment, and that request's result. The
 * AddPaymentResult constructor fills Sale and SalePayment with empty objects, so both are non-null
 * on a newly built result.
 */
using System;

namespace Galritec.Model
{

    public class PreSalePaymentRequest : GalritecApiResult
    {
        #region POCO properties + Navigation Properties
        public int Id { get; set; }

        public int PreSaleId { get; set; }

        public short PaymentNumber { get; set; }

        public PaymentTypeEnum PaymentType { get; set; }

        public System.DateTime Date { get; set; }

        public decimal Value { get; set; }

        /// <summary>
        /// PaymentTypeId is a nullable companion to the non-nullable PaymentType above, and both
        /// use the same enum type.
        /// </summary>
        public Nullable<PaymentTypeEnum> PaymentTypeId { get; set; }

        public Nullable<byte> Installments { get; set; }

        public Nullable<bool> Cancel { get; set; }

        public string SourcePaymentCode { get; set; }


        public PreSaleRequest PreSale { get; set; }
        #endregion
    }

    public class AddPaymentRequest : GalritecApiResult
    {
        public int PreSaleId { get; set; }
        public PaymentTypeEnum PaymentType { get; set; }
        public decimal Value { get; set; }
        /// <summary>
        /// Installments here is a non-nullable byte, so an unset request reads 0. The payment
        /// record above keeps it nullable.
        /// </summary>
        public byte Installments { get; set; }
        public bool GetSale { get; set; }
        public string SourcePaymentCode { get; set; }
    }
    public class AddPaymentResult : GalritecApiResult
    {
        public AddPaymentResult()
        {
            this.Sale = new SaleResult();
            this.SalePayment = new SalePaymentResult();
        }
        public SalePaymentResult SalePayment { get; set; }
        public SaleResult Sale { get; set; }
    }



}
