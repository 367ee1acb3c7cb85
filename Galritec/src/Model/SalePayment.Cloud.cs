/*
 * Describes one payment of a sale: ids, amount, balance, number, installments, type, date and
 * cancel flag, plus the documents attached to it. Every property is stored through the inherited
 * SetProperty with its own name. The constructor creates the document collection empty, so it is
 * non-null on a new instance unless later set to null.
 */
using System;
using System.Collections.ObjectModel;

namespace Galritec.Model
{

    public class SalePaymentResult : GalritecApiResult
    {
        #region private properties

        /// <summary>
        /// Id and SaleId are long here, while the pre-sale payment uses int ids.
        /// </summary>
        private long _Id;

        private long _SaleId;

        private decimal _Value;

        private decimal _Balance;

        /// <summary>
        /// PaymentNumber is a short and Installments is a byte, so installments range from 0 to
        /// 255.
        /// </summary>
        private short _PaymentNumber;

        private byte _Installments;

        private PaymentTypeEnum _PaymentType;

        private DateTime _Date;

        /// <summary>
        /// Cancel is a plain bool, so an unset payment reads as not cancelled.
        /// </summary>
        private bool _Cancel;

        private ObservableCollection<SalePaymentDocumentResult> _SalePaymentDocument;

        #endregion

        #region POCO properties

        public long Id
        {
            get
            {
                return _Id;
            }
            set
            {
                this.SetProperty(ref this._Id, value, "Id");
            }
        }


        public long SaleId
        {
            get
            {
                return _SaleId;
            }
            set
            {
                this.SetProperty(ref this._SaleId, value, "SaleId");
            }
        }


        public decimal Value
        {
            get
            {
                return _Value;
            }
            set
            {
                this.SetProperty(ref this._Value, value, "Value");
            }
        }
        /// <summary>
        /// Balance is a separate decimal beside Value; this class does not derive one from the
        /// other.
        /// </summary>
        public decimal Balance
        {
            get
            {
                return _Balance;
            }
            set
            {
                this.SetProperty(ref this._Balance, value, "Balance");
            }
        }

        public short PaymentNumber
        {
            get
            {
                return _PaymentNumber;
            }
            set
            {
                this.SetProperty(ref this._PaymentNumber, value, "PaymentNumber");
            }
        }


        public byte Installments
        {
            get
            {
                return _Installments;
            }
            set
            {
                this.SetProperty(ref this._Installments, value, "Installments");
            }
        }


        public PaymentTypeEnum PaymentType
        {
            get
            {
                return _PaymentType;
            }
            set
            {
                this.SetProperty(ref this._PaymentType, value, "PaymentType");
            }
        }
        

        public DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                this.SetProperty(ref this._Date, value, "Date");
            }
        }


        public bool Cancel
        {
            get
            {
                return _Cancel;
            }
            set
            {
                this.SetProperty(ref this._Cancel, value, "Cancel");
            }
        }

        #endregion
        #region Navigation Properties
        public ObservableCollection<SalePaymentDocumentResult> SalePaymentDocument
        {
            get
            {
                return this._SalePaymentDocument;
            }
            set
            {
                this.SetProperty(ref this._SalePaymentDocument, value, "SalePaymentDocument");
            }
        }

        #endregion
        /// <summary>
        /// The constructor assigns through the property rather than the field, so SetProperty also
        /// runs during construction.
        /// </summary>
        public SalePaymentResult()
        {
            this.SalePaymentDocument = new ObservableCollection<SalePaymentDocumentResult>();
        }

    }
}
