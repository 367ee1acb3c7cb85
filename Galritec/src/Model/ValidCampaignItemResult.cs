/*
 * Describes one campaign entry for a transaction: campaign, transaction, customer and store ids,
 * loyalty and discount totals, status flags, promocode and tenant, plus three WPF Brush values for
 * font colours. Every property stores its value through SetProperty on its own backing field, and
 * ValidCampaignResult gathers these entries in an ObservableCollection.
 */
namespace Galritec.Model
{
    using System;
    using System.Windows.Media;

    public class ValidCampaignItemResult : GalritecApiResult
    {
        private string _CampaignName;
        private Int32 _Id;
        private Int32 _CampaignId;
        private Int32 _TransactionId;
        /// <summary>
        /// CustomerId and StoreId are nullable, so a missing customer or store stays null instead
        /// of 0, unlike the Int32 ids above.
        /// </summary>
        private Int32? _CustomerId;
        private Int32? _StoreId;
        /// <summary>
        /// The three nullable decimals let an absent total or quantity be told apart from 0, and
        /// because ProductQty is a decimal it can hold fractional quantities.
        /// </summary>
        private decimal? _LoyaltyTotal;
        private decimal? _DiscountTotal;
        private decimal? _ProductQty;
        private string _TransactionNumber;
        private string _CustomerDocument;
        /// <summary>
        /// Pending, Confirmed and Cancel are independent bools that default to false; nothing here
        /// keeps them exclusive, so setting one leaves the others as they were.
        /// </summary>
        private bool _Pending;
        private bool _Confirmed;
        private bool _Cancel;
        /// <summary>
        /// Non-nullable, so an unset timestamp reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DateTime;
        private Int32 _ActivationQty;
        private string _Promocode;
        private Int32 _TenantId;
        /// <summary>
        /// Brushes for font colours; whatever instance is assigned is stored, null included.
        /// </summary>
        private Brush _CorFonteTotalDesconto;
        private Brush _CorFonteQtdeCampanhas;
        private Brush _CorFonteQtdeProduto;
        /// <summary>
        /// Kept separately from DiscountTotal and ActivationQty; neither pair is computed from the
        /// other in this class.
        /// </summary>
        private decimal? _DiscountTransactionTotal;
        private Int32 _ActivationTransactionQty;

        public string CampaignName
        {
            get
            {
                return this._CampaignName;
            }

            set
            {
                // Each setter hands its field by ref to SetProperty, so any check or assignment
                // happens inside that method rather than here.
                this.SetProperty(ref this._CampaignName, value);
            }
        }
        public Int32 Id
        {
            get
            {
                return this._Id;
            }

            set
            {
                this.SetProperty(ref this._Id, value);
            }
        }
        public Int32 CampaignId
        {
            get
            {
                return this._CampaignId;
            }

            set
            {
                this.SetProperty(ref this._CampaignId, value);
            }
        }
        public Int32 TransactionId
        {
            get
            {
                return this._TransactionId;
            }

            set
            {
                this.SetProperty(ref this._TransactionId, value);
            }
        }
        public Int32? CustomerId
        {
            get
            {
                return this._CustomerId;
            }

            set
            {
                this.SetProperty(ref this._CustomerId, value);
            }
        }
        public Int32? StoreId
        {
            get
            {
                return this._StoreId;
            }

            set
            {
                this.SetProperty(ref this._StoreId, value);
            }
        }
        public decimal? LoyaltyTotal
        {
            get
            {
                return this._LoyaltyTotal;
            }

            set
            {
                this.SetProperty(ref this._LoyaltyTotal, value);
            }
        }
        public decimal? DiscountTotal
        {
            get
            {
                return this._DiscountTotal;
            }

            set
            {
                this.SetProperty(ref this._DiscountTotal, value);
            }
        }
        public decimal? ProductQty
        {
            get
            {
                return this._ProductQty;
            }

            set
            {
                this.SetProperty(ref this._ProductQty, value);
            }
        }
        /// <summary>
        /// Held as a string next to the numeric TransactionId; nothing here keeps the two
        /// consistent.
        /// </summary>
        public string TransactionNumber
        {
            get
            {
                return this._TransactionNumber;
            }

            set
            {
                this.SetProperty(ref this._TransactionNumber, value);
            }
        }
        /// <summary>
        /// Held independently of CustomerId, so either can be set without the other.
        /// </summary>
        public string CustomerDocument
        {
            get
            {
                return this._CustomerDocument;
            }

            set
            {
                this.SetProperty(ref this._CustomerDocument, value);
            }
        }
        public bool Pending
        {
            get
            {
                return this._Pending;
            }

            set
            {
                this.SetProperty(ref this._Pending, value);
            }
        }
        public bool Confirmed
        {
            get
            {
                return this._Confirmed;
            }

            set
            {
                this.SetProperty(ref this._Confirmed, value);
            }
        }
        public bool Cancel
        {
            get
            {
                return this._Cancel;
            }

            set
            {
                this.SetProperty(ref this._Cancel, value);
            }
        }
        /// <summary>
        /// Shares its name with System.DateTime; where a type is declared in this class, the name
        /// still resolves to the struct.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return this._DateTime;
            }

            set
            {
                this.SetProperty(ref this._DateTime, value);
            }
        }
        public Int32 ActivationQty
        {
            get
            {
                return this._ActivationQty;
            }

            set
            {
                this.SetProperty(ref this._ActivationQty, value);
            }
        }
        /// <summary>
        /// Stored as given, with no change of case; the promocode count queries lowercase the input
        /// themselves.
        /// </summary>
        public string Promocode
        {
            get
            {
                return this._Promocode;
            }

            set
            {
                this.SetProperty(ref this._Promocode, value);
            }
        }
        /// <summary>
        /// Non-nullable, so an unset tenant reads as 0, whereas PromocodeManager takes tenant ids
        /// as int?.
        /// </summary>
        public Int32 TenantId
        {
            get
            {
                return this._TenantId;
            }

            set
            {
                this.SetProperty(ref this._TenantId, value);
            }
        }
        public Brush CorFonteTotalDesconto
        {
            get
            {
                return this._CorFonteTotalDesconto;
            }

            set
            {
                this.SetProperty(ref this._CorFonteTotalDesconto, value);
            }
        }
        public Brush CorFonteQtdeCampanhas
        {
            get
            {
                return this._CorFonteQtdeCampanhas;
            }

            set
            {
                this.SetProperty(ref this._CorFonteQtdeCampanhas, value);
            }
        }
        public Brush CorFonteQtdeProduto
        {
            get
            {
                return this._CorFonteQtdeProduto;
            }

            set
            {
                this.SetProperty(ref this._CorFonteQtdeProduto, value);
            }
        }
        /// <summary>
        /// Nullable like DiscountTotal, so null and 0 stay distinct.
        /// </summary>
        public decimal? DiscountTransactionTotal
        {
            get
            {
                return this._DiscountTransactionTotal;
            }

            set
            {
                this.SetProperty(ref this._DiscountTransactionTotal, value);
            }
        }
        /// <summary>
        /// A plain Int32, so unlike the nullable totals it cannot record an absent count.
        /// </summary>
        public Int32 ActivationTransactionQty
        {
            get
            {
                return this._ActivationTransactionQty;
            }

            set
            {
                this.SetProperty(ref this._ActivationTransactionQty, value);
            }
        }
    }
}
