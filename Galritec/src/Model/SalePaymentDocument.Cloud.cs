/*
 * Declares a wrapper for a list of sale payment documents and the request shape for one payment
 * document with card transaction details. GetPaymentDocumentResult creates its collection empty in
 * its constructor. SalePaymentDocumentRequest has no constructor, so its strings start null, its
 * ids start at 0 and AuthorizationTime starts at DateTime.MinValue. Each property is stored
 * through the inherited SetProperty with its own name.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{

    public class GetPaymentDocumentResult : GalritecApiResult
    {
		private ObservableCollection<SalePaymentDocumentResult> _PaymentDocument;

		public GetPaymentDocumentResult()
        {
			// Assigned through the property, so the empty collection passes through SetProperty
			// once during construction.
			this.PaymentDocument = new ObservableCollection<SalePaymentDocumentResult>();
		}

        public ObservableCollection<SalePaymentDocumentResult> PaymentDocument
        {
			get
			{
                return this._PaymentDocument;
			}
			set
			{
                this.SetProperty(ref this._PaymentDocument, value, "PaymentDocument");
			}
		}

	}

    public class SalePaymentDocumentRequest : GalritecApiResult
    {

        private long _Id;

        private string _AuthorizationCode;

        private System.DateTime _AuthorizationTime;

        /// <summary>
        /// CardBin, CardProcessorCode and CardBrandCode are strings, so leading zeros in these
        /// codes are kept as given.
        /// </summary>
        private string _CardBin;

        private string _CardProcessorCode;

        private string _CardBrandCode;

        /// <summary>
        /// HostTransaction and PaymentTransaction are separate text identifiers, and this class
        /// neither relates nor checks them.
        /// </summary>
        private string _HostTransaction;

        private string _PaymentTransaction;

        /// <summary>
        /// ReceiptContent holds the receipt text as one string, with no length limit set here.
        /// </summary>
        private string _ReceiptContent;

        /// <summary>
        /// SalePaymentId is a long, the same type as the Id of SalePaymentResult.
        /// </summary>
        private long _SalePaymentId;

        /// <summary>
        /// PaymentNumberTEF is nullable, so null stays distinct from 0.
        /// </summary>
        private System.Nullable<int> _PaymentNumberTEF;

        public long Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this.SetProperty(ref this._Id, value, "Id");
            }
        }

        public string AuthorizationCode
        {
            get
            {
                return this._AuthorizationCode;
            }
            set
            {
                this.SetProperty(ref this._AuthorizationCode, value, "AuthorizationCode");
            }
        }

        /// <summary>
        /// AuthorizationTime is a non-nullable DateTime, so a document without an authorization
        /// time reads DateTime.MinValue.
        /// </summary>
        public System.DateTime AuthorizationTime
        {
            get
            {
                return this._AuthorizationTime;
            }
            set
            {
                this.SetProperty(ref this._AuthorizationTime, value, "AuthorizationTime");
            }
        }

        public string CardBin
        {
            get
            {
                return this._CardBin;
            }
            set
            {
                this.SetProperty(ref this._CardBin, value, "CardBin");
            }
        }

        public string CardProcessorCode
        {
            get
            {
                return this._CardProcessorCode;
            }
            set
            {
                this.SetProperty(ref this._CardProcessorCode, value, "CardProcessorCode");
            }
        }

        public string CardBrandCode
        {
            get
            {
                return this._CardBrandCode;
            }
            set
            {
                this.SetProperty(ref this._CardBrandCode, value, "CardBrandCode");
            }
        }

        public string HostTransaction
        {
            get
            {
                return this._HostTransaction;
            }
            set
            {
                this.SetProperty(ref this._HostTransaction, value, "HostTransaction");
            }
        }

        public string PaymentTransaction
        {
            get
            {
                return this._PaymentTransaction;
            }
            set
            {
                this.SetProperty(ref this._PaymentTransaction, value, "PaymentTransaction");
            }
        }

        public string ReceiptContent
        {
            get
            {
                return this._ReceiptContent;
            }
            set
            {
                this.SetProperty(ref this._ReceiptContent, value, "ReceiptContent");
            }
        }

        public long SalePaymentId
        {
            get
            {
                return this._SalePaymentId;
            }
            set
            {
                this.SetProperty(ref this._SalePaymentId, value, "SalePaymentId");
            }
        }

        public System.Nullable<int> PaymentNumberTEF
        {
            get
            {
                return this._PaymentNumberTEF;
            }
            set
            {
                this.SetProperty(ref this._PaymentNumberTEF, value, "PaymentNumberTEF");
            }
        }
    }
}
