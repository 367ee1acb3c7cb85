/*
 * Declares the customer record exchanged with the API and a balance result that bundles a customer
 * lookup with its sale items. CustomerStageResult is a flat set of fields, each exposed by a
 * property whose setter hands the backing field, the new value and the property's name to the
 * inherited SetProperty. CustomerStageRequest derives from it and adds nothing, so a request and a
 * result share one shape. CustomerBalanceResult groups a ConsultaClienteResult, a collection of
 * SaleItemResult and a decimal balance in the same way.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{

    /// <summary>
    /// Has every member of CustomerStageResult and nothing more. Code that fills a request sets the
    /// same properties it reads on a result, and a field added to the result also appears on the
    /// request.
    /// </summary>
    public class CustomerStageRequest : CustomerStageResult
	{

	}
    
    /// <summary>
    /// No constructor initializes anything, so until a value is set strings read null, numbers read
    /// 0, Loyal reads false and each DateTime reads DateTime.MinValue. The class cannot tell an
    /// unset value from a real one.
    /// </summary>
    public class CustomerStageResult : GalritecApiResult
	{
	
		private int _Id;
		
		private int _CustomerInfoId;
		
		private int _TenantId;
		
		private int _CustomerId;
		
		private string _Document;
		
		private string _CustomerName;

		private string _CustomerDocument2;

		/// <summary>
		/// BirthDate is non-nullable, so an unknown birth date can only be held as a placeholder
		/// such as the default DateTime.MinValue.
		/// </summary>
		private System.DateTime _BirthDate;
		
		/// <summary>
		/// Gender and MaritalState are single byte codes. The class attaches no meaning or range
		/// check to them, so any value from 0 to 255 is accepted.
		/// </summary>
		private byte _Gender;
		
		private byte _MaritalState;

		private string _Email;

		/// <summary>
		/// The landline area code and number are separate strings, matched by MobileAreaCode and
		/// MobilePhoneNumber for the mobile line. Because they are strings, leading zeros are kept
		/// as given.
		/// </summary>
		private string _AreaCode;

		private string _PhoneNumber;

		private string _ZipCode;

		private string _Address;

		/// <summary>
		/// Number is the street number held as text, so values containing letters fit.
		/// AdditionalInfo and Address2 are further free-text address lines.
		/// </summary>
		private string _Number;

		private string _AdditionalInfo;

		private string _Address2;

		private string _City;

		private string _State;
		
		private System.DateTime _ChangedDate;
		
		private string _Pin;
		
		/// <summary>
		/// The last, source and preferred store ids are plain ints, and an unset one reads as 0.
		/// </summary>
		private int _LastStoreId;
		
		private int _SourceStoreId;
		
		private int _PreferredStoreId;
		
		/// <summary>
		/// LastSaleDate and FirstSaleDate, like ChangedDate, are non-nullable and start at
		/// DateTime.MinValue. Nothing here checks that the first sale comes before the last.
		/// </summary>
		private System.DateTime _LastSaleDate;
		
		private System.DateTime _FirstSaleDate;
		
		private string _MobileAreaCode;
		
		private string _MobilePhoneNumber;
		
		private bool _Loyal;

		/// <summary>
		/// Every property below follows this pattern. The getter returns the backing field, and the
		/// setter passes the field by ref with the name as a string literal rather than nameof.
		/// Renaming a property therefore means editing that literal by hand so it keeps matching.
		/// </summary>
		public int Id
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

		public int CustomerInfoId
		{
			get
			{
				return this._CustomerInfoId;
			}
			set
			{
				this.SetProperty(ref this._CustomerInfoId, value, "CustomerInfoId");
			}
		}

		public int TenantId
		{
			get
			{
				return this._TenantId;
			}
			set
			{
				this.SetProperty(ref this._TenantId, value, "TenantId");
			}
		}

		public int CustomerId
		{
			get
			{
				return this._CustomerId;
			}
			set
			{
				this.SetProperty(ref this._CustomerId, value, "CustomerId");
			}
		}

		public string Document
		{
			get
			{
				return this._Document;
			}
			set
			{
				this.SetProperty(ref this._Document, value, "Document");
			}
		}

		public string CustomerName
		{
			get
			{
				return this._CustomerName;
			}
			set
			{
				this.SetProperty(ref this._CustomerName, value, "CustomerName");
			}
		}

        public string CustomerDocument2
        {
            get
            {
                return this._CustomerDocument2;
            }
            set
            {
                this.SetProperty(ref this._CustomerDocument2, value, "CustomerDocument2");
            }
        }

        public System.DateTime BirthDate
		{
			get
			{
				return this._BirthDate;
			}
			set
			{
				this.SetProperty(ref this._BirthDate, value, "BirthDate");
			}
		}

		public byte Gender
		{
			get
			{
				return this._Gender;
			}
			set
			{
				this.SetProperty(ref this._Gender, value, "Gender");
			}
		}

		public byte MaritalState
		{
			get
			{
				return this._MaritalState;
			}
			set
			{
				this.SetProperty(ref this._MaritalState, value, "MaritalState");
			}
		}

        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                this.SetProperty(ref this._Email, value, "Email");
            }
        }

        public string AreaCode
        {
            get
            {
                return this._AreaCode;
            }
            set
            {
                this.SetProperty(ref this._AreaCode, value, "AreaCode");
            }
        }

        public string PhoneNumber
        {
            get
            {
                return this._PhoneNumber;
            }
            set
            {
                this.SetProperty(ref this._PhoneNumber, value, "PhoneNumber");
            }
        }

        public string ZipCode
        {
            get
            {
                return this._ZipCode;
            }
            set
            {
                this.SetProperty(ref this._ZipCode, value, "ZipCode");
            }
        }

        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                this.SetProperty(ref this._Address, value, "Address");
            }
        }

        public string Number
        {
            get
            {
                return this._Number;
            }
            set
            {
                this.SetProperty(ref this._Number, value, "Number");
            }
        }

        public string AdditionalInfo
        {
            get
            {
                return this._AdditionalInfo;
            }
            set
            {
                this.SetProperty(ref this._AdditionalInfo, value, "AdditionalInfo");
            }
        }

        public string Address2
        {
            get
            {
                return this._Address2;
            }
            set
            {
                this.SetProperty(ref this._Address2, value, "Address2");
            }
        }

        public string City
        {
            get
            {
                return this._City;
            }
            set
            {
                this.SetProperty(ref this._City, value, "City");
            }
        }

        public string State
        {
            get
            {
                return this._State;
            }
            set
            {
                this.SetProperty(ref this._State, value, "State");
            }
        }

        public System.DateTime ChangedDate
		{
			get
			{
				return this._ChangedDate;
			}
			set
			{
				this.SetProperty(ref this._ChangedDate, value, "ChangedDate");
			}
		}

		/// <summary>
		/// Pin is a string, not a number, so leading zeros and non-digit characters are kept
		/// exactly as given.
		/// </summary>
		public string Pin
		{
			get
			{
				return this._Pin;
			}
			set
			{
				this.SetProperty(ref this._Pin, value, "Pin");
			}
		}

		public int LastStoreId
		{
			get
			{
				return this._LastStoreId;
			}
			set
			{
				this.SetProperty(ref this._LastStoreId, value, "LastStoreId");
			}
		}

		public int SourceStoreId
		{
			get
			{
				return this._SourceStoreId;
			}
			set
			{
				this.SetProperty(ref this._SourceStoreId, value, "SourceStoreId");
			}
		}

		public int PreferredStoreId
		{
			get
			{
				return this._PreferredStoreId;
			}
			set
			{
				this.SetProperty(ref this._PreferredStoreId, value, "PreferredStoreId");
			}
		}

		public System.DateTime LastSaleDate
		{
			get
			{
				return this._LastSaleDate;
			}
			set
			{
				this.SetProperty(ref this._LastSaleDate, value, "LastSaleDate");
			}
		}

		public System.DateTime FirstSaleDate
		{
			get
			{
				return this._FirstSaleDate;
			}
			set
			{
				this.SetProperty(ref this._FirstSaleDate, value, "FirstSaleDate");
			}
		}

		public string MobileAreaCode
		{
			get
			{
				return this._MobileAreaCode;
			}
			set
			{
				this.SetProperty(ref this._MobileAreaCode, value, "MobileAreaCode");
			}
		}

		public string MobilePhoneNumber
		{
			get
			{
				return this._MobilePhoneNumber;
			}
			set
			{
				this.SetProperty(ref this._MobilePhoneNumber, value, "MobilePhoneNumber");
			}
		}

		/// <summary>
		/// Loyal is a plain bool, so false covers both "not loyal" and "never set".
		/// </summary>
		public bool Loyal
		{
			get
			{
				return this._Loyal;
			}
			set
			{
				this.SetProperty(ref this._Loyal, value, "Loyal");
			}
		}
		
	}

    /// <summary>
    /// Combines one customer lookup, its sale items and a balance. It has no constructor, so
    /// SaleItem and Customer are null until assigned, and callers must check them before
    /// enumerating or dereferencing.
    /// </summary>
    public class CustomerBalanceResult : GalritecApiResult
    {
        private ConsultaClienteResult _Customer;

        /// <summary>
        /// Adding or removing items in an ObservableCollection raises CollectionChanged. Replacing
        /// the whole collection goes through the SaleItem setter instead.
        /// </summary>
        private ObservableCollection<SaleItemResult> _SaleItem;

        /// <summary>
        /// Balance is a decimal, so base-10 fractions such as 0.10 stay exact. This class sets no
        /// sign convention for it.
        /// </summary>
        private decimal _Balance;

        public ConsultaClienteResult Customer
        {
            get
            {
                return this._Customer;
            }
            set
            {
                this.SetProperty(ref this._Customer, value, "Customer");
            }
        }

        public ObservableCollection<SaleItemResult> SaleItem
        {
            get
            {
                return this._SaleItem;
            }
            set
            {
                this.SetProperty(ref this._SaleItem, value, "SaleItem");
            }
        }

        public decimal Balance
        {
            get
            {
                return this._Balance;
            }
            set
            {
                this.SetProperty(ref this._Balance, value, "Balance");
            }
        }
    }
}
