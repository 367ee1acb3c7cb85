/*
 * Defines the fields shared by the sale and sale-item discount types: separate Discount and
 * Increase amounts with an IsIncrease flag, a discount type, a reason, approver data, an on-item
 * flag, the sale id and a GetSale flag.
 */
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    /// <summary>
    /// The sale and sale-item discount request and result types derive from this class and add only
    /// an item id or an item collection.
    /// </summary>
    public class DiscountModel : GalritecApiResult
    {
        public long Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }
        private long _Id;

        public decimal Discount
        {
            get => _Discount;
            set => SetProperty(ref _Discount, value);
        }
        private decimal _Discount;

        public decimal Increase
        {
            get => _Increase;
            set => SetProperty(ref _Increase, value);
        }
        private decimal _Increase;


        /// <summary>
        /// Nothing in this class links IsIncrease to the Discount or Increase amount, so setting
        /// one does not adjust the others.
        /// </summary>
        public bool IsIncrease
        {
            get => _IsIncrease;
            set => SetProperty(ref _IsIncrease, value);
        }
        private bool _IsIncrease;

        public SaleDiscountTypeEnum SaleDiscountType
        {
            get => _SaleDiscountType;
            set => SetProperty(ref _SaleDiscountType, value);
        }
        private SaleDiscountTypeEnum _SaleDiscountType;

        public string Reason
        {
            get => _Reason;
            set => SetProperty(ref _Reason, value);
        }
        private string _Reason;

        /// <summary>
        /// This auto-property bypasses SetProperty, and because it is typed object, Newtonsoft.Json
        /// can place any JSON value here without conversion.
        /// </summary>
        public object ApproverCode { get; set; }

        public int? ManagerApproverId
        {
            get => _ManagerApproverId;
            set => SetProperty(ref _ManagerApproverId, value);
        }
        private int? _ManagerApproverId;

        public bool OnItem
        {
            get => _OnItem;
            set => SetProperty(ref _OnItem, value);
        }
        private bool _OnItem;

        public long SaleId
        {
            get => _SaleId;
            set => SetProperty(ref _SaleId, value);
        }
        private long _SaleId;

        public bool GetSale
        {
            get => _GetSale;
            set => SetProperty(ref _GetSale, value);
        }
        private bool _GetSale;

    }
}
