/*
 * Describes a payment to post against a sale or a return sale: ids, amount, payment number,
 * installment count, payment type as both a byte id and an enum, date, cancel flag and a list of
 * payment documents. Every setter routes through SetProperty, and the constructor creates an empty
 * document list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class SalePaymentRequest : GalritecApiResult
    {
        /// <summary>
        /// The list is created here so documents can be added at once; being a List rather than an
        /// ObservableCollection, it raises no collection-changed events when items are added.
        /// </summary>
        public SalePaymentRequest()
        {
            SalePaymentDocument = new List<SalePaymentDocumentRequest>();
        }

        public long Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }
        private long _Id;

        public long SaleId
        {
            get => _SaleId;
            set => SetProperty(ref _SaleId, value);
        }
        private long _SaleId;

        public long? ReturnSaleId
        {
            get => _ReturnSaleId;
            set => SetProperty(ref _ReturnSaleId, value);
        }
        private long? _ReturnSaleId;


        public decimal Value
        {
            get => _Value;
            set => SetProperty(ref _Value, value);
        }
        private decimal _Value;


        /// <summary>
        /// As a short, the payment number tops out at 32767, and Installments, a byte, tops out at
        /// 255.
        /// </summary>
        public short PaymentNumber
        {
            get => _PaymentNumber;
            set => SetProperty(ref _PaymentNumber, value);
        }
        private short _PaymentNumber;

        public byte Installments
        {
            get => _Installments;
            set => SetProperty(ref _Installments, value);
        }
        private byte _Installments;

        /// <summary>
        /// The numeric id and the PaymentType enum are two separate fields, and nothing in this
        /// class keeps them in step.
        /// </summary>
        public byte PaymentTypeId
        {
            get => _PaymentTypeId;
            set => SetProperty(ref _PaymentTypeId, value);
        }
        private byte _PaymentTypeId;

        public PaymentTypeEnum PaymentType
        {
            get => _PaymentType;
            set => SetProperty(ref _PaymentType, value);
        }
        private PaymentTypeEnum _PaymentType;

        public DateTime Date
        {
            get => _Date;
            set => SetProperty(ref _Date, value);
        }
        private DateTime _Date;

        public bool Cancel
        {
            get => _Cancel;
            set => SetProperty(ref _Cancel, value);
        }
        private bool _Cancel;

        public List<SalePaymentDocumentRequest> SalePaymentDocument
        {
            get => _SalePaymentDocument;
            set => SetProperty(ref _SalePaymentDocument, value);
        }
        private List<SalePaymentDocumentRequest> _SalePaymentDocument;

    }
}
