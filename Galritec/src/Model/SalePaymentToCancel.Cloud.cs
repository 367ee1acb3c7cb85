/*
 * Describes a sale payment listed for cancellation: its id, type text, value, authorization code,
 * card brand and cancel flag. It also holds nested collections of payment requests and of further
 * items of this same type. No constructor creates the collections, so both are null until
 * assigned.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    public class SalePaymentToCancelResult : GalritecApiResult
	{
		private long _SalePaymentId;
		
		private string _PaymentType;
		
		private decimal _Value;
		
		private string _AuthorizationCode;
		
		private string _CardBrand;
		
		private bool _Cancel;
		
		private ObservableCollection<SalePaymentRequest> _SalePayment;
		
		/// <summary>
		/// This collection refers to its own type, so one instance can hold a list of other
		/// SalePaymentToCancelResult items and act as a container for them.
		/// </summary>
		private ObservableCollection<SalePaymentToCancelResult> _SalePaymentToCancel;
		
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
		
		public string PaymentType
		{
			get
			{
				return this._PaymentType;
			}
			set
			{
				this.SetProperty(ref this._PaymentType, value, "PaymentType");
			}
		}
		
		public decimal Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				this.SetProperty(ref this._Value, value, "Value");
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
		
		public string CardBrand
		{
			get
			{
				return this._CardBrand;
			}
			set
			{
				this.SetProperty(ref this._CardBrand, value, "CardBrand");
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
				this.SetProperty(ref this._Cancel, value, "Cancel");
			}
		}
		
		/// <summary>
		/// InverseCancel is a read-only negation of Cancel, computed from the field on each read.
		/// It has no setter and, unlike the other properties, does not go through SetProperty.
		/// </summary>
		public bool InverseCancel
		{
			get
			{
				return !this._Cancel;
			}
		}
		
		public ObservableCollection<SalePaymentRequest> SalePayment
		{
			get
			{
				return this._SalePayment;
			}
			set
			{
				this.SetProperty(ref this._SalePayment, value, "SalePayment");
			}
		}
		
		public ObservableCollection<SalePaymentToCancelResult> SalePaymentToCancel
		{
			get
			{
				return this._SalePaymentToCancel;
			}
			set
			{
				this.SetProperty(ref this._SalePaymentToCancel, value, "SalePaymentToCancel");
			}
		}

	}
}
