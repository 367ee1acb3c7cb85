/*
 * Defines the request shapes for a pre-sale: its discounts, its items with their own discounts,
 * and a list wrapper holding pre-sales and returned pre-sales. Discount requests inherit
 * DiscountModel and link back to their pre-sale or item both by id and by a navigation reference.
 * Items carry quantities, prices, product details and a list of item discounts that the
 * constructor creates empty. PreSaleListRequest creates both of its collections in its constructor
 * and routes replacements through SetProperty.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    /// <summary>
    /// Holds a discount on the whole pre-sale. PreSaleId and the PreSale reference describe the
    /// same link, and this class does not keep them in step.
    /// </summary>
    public class PreSaleDiscountRequest : DiscountModel
    {
        #region POCO properties

        public int PreSaleId { get; set; }

        public SaleDiscountTypeEnum PreSaleDiscountType { get; set; }

        #endregion

        #region Navigation Properties

        public PreSaleRequest PreSale { get; set; }
        #endregion

    }

    /// <summary>
    /// Holds a discount on one item, with both PreSaleId and PreSaleItemId alongside the
    /// PreSaleItem reference. Nothing here checks that these agree.
    /// </summary>
    public class PreSaleItemDiscountRequest : DiscountModel
    {
        #region POCO properties

        public int PreSaleId { get; set; }

        public int PreSaleItemId { get; set; }

        public SaleDiscountTypeEnum PreSaleDiscountType { get; set; }
        #endregion

        #region Navigation Properties

        public PreSaleItemRequest PreSaleItem { get; set; }
        #endregion

    }

    public class PreSaleItemRequest : GalritecApiResult
    {
        public PreSaleItemRequest()
        {
            // Starts as an empty list so discounts can be added directly. PreSale has no such
            // default and stays null until set.
            this.PreSaleItemDiscount = new System.Collections.Generic.List<PreSaleItemDiscountRequest>();
        }

        public int Id { get; set; }

        public int PreSaleId { get; set; }

        /// <summary>
        /// ItemNumber is a short, so item numbers range up to 32767.
        /// </summary>
        public short ItemNumber { get; set; }

        public int? ProductId { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        /// <summary>
        /// Discount and Increase are nullable, so null stays distinct from a zero adjustment.
        /// </summary>
        public decimal? Discount { get; set; }

        public bool Cancel { get; set; }

        public decimal ItemRepresentation { get; set; }

        public decimal ItemValue { get; set; }

        public decimal EffectiveValue { get; set; }

        public string ProductCode { get; set; }

        public string ProductClassification { get; set; }

        public bool? ServiceItem { get; set; }

        public bool? EcommerceItem { get; set; }

        public decimal? ServiceQty { get; set; }

        public decimal? EcommerceQty { get; set; }

        public string ProductBarcode { get; set; }

        public string ProductVariation1 { get; set; }

        public string ProductVariation2 { get; set; }

        public int BarcodeId { get; set; }

        public ItemSaleTypeEnum? ItemPreSaleType { get; set; }

        public decimal? Increase { get; set; }

        public int? EmployeeId { get; set; }

        public bool? Gift { get; set; }

        public string ProductDescription { get; set; }

        public int NcmDetailId { get; set; }
        public string NcmCode { get; set; }

        #region Navigation Properties

        public PreSaleRequest PreSale { get; set; }

        public System.Collections.Generic.List<PreSaleItemDiscountRequest> PreSaleItemDiscount { get; set; }

        #endregion

    }

    public class PreSaleListRequest : GalritecApiResult
    {
        private ObservableCollection<PreSaleRequest> _PreSale;

        private ObservableCollection<PreSaleRequest> _PreSaleReturn;

        /// <summary>
        /// Both collections are created here, so callers can add pre-sales and returns without
        /// assigning the properties first.
        /// </summary>
        public PreSaleListRequest()
        {
            _PreSale = new ObservableCollection<PreSaleRequest>();
            _PreSaleReturn = new ObservableCollection<PreSaleRequest>();
        }

        public ObservableCollection<PreSaleRequest> PreSale
        {
            get
            {
                return this._PreSale;
            }
            set
            {
                this.SetProperty(ref this._PreSale, value, "PreSale");
            }
        }

        public ObservableCollection<PreSaleRequest> PreSaleReturn
        {
            get
            {
                return this._PreSaleReturn;
            }
            set
            {
                this.SetProperty(ref this._PreSaleReturn, value, "PreSaleReturn");
            }
        }
    }
}
