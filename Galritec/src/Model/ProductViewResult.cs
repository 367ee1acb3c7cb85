/*
 * Describes one product as a buyer sees it: ids and descriptions, fiscal operation codes, barcode
 * data, prices, variation names, ids and codes, category slots, stock figures, store and image
 * details, plus an inventory grid, related products and images. Most properties route through the
 * inherited SetProperty, but DesignerCode, the category ids, BarcodeOrder, the store fields and
 * the image fields are plain auto-properties. The constructor creates the two collections and the
 * grid object, so those three start non-null. Several value types differ from the matching fields
 * in BarcodeResult, which matters when values are copied between the two.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Galritec.Model
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class ProductViewResult : GalritecApiResult
    {
        /// <summary>
        /// Creating the grid and both collections here lets callers read or fill them right after
        /// construction without null checks.
        /// </summary>
        public ProductViewResult()
        {
            ProductRelation = new ObservableCollection<ProductRelationResult>();
            ProductImage = new ObservableCollection<ProductVariationImageResult>();
            ProductInventoryGrid = new ProductInventoryGridResult();
           
        }
        public int Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }
        private int _Id;
        public string Description
        {
            get => _Description;
            set => SetProperty(ref _Description, value);
        }
        private string _Description;
        
        public string ProductDescription
        {
            get => _ProductDescription;
            set => SetProperty(ref _ProductDescription, value);
        }
        private string _ProductDescription;
        public string Code
        {
            get => _Code;
            set => SetProperty(ref _Code, value);
        }
        private string _Code;
        public int NcmDetailId
        {
            get => _NcmDetailId;
            set => SetProperty(ref _NcmDetailId, value);
        }
        private int _NcmDetailId;
        
        public string SaleFiscalOperation
        {
            get => _SaleFiscalOperation;
            set => SetProperty(ref _SaleFiscalOperation, value);
        }
        private string _SaleFiscalOperation;
        public string ReturnFiscalOperation
        {
            get => _ReturnFiscalOperation;
            set => SetProperty(ref _ReturnFiscalOperation, value);
        }
        private string _ReturnFiscalOperation;
        /// <summary>
        /// Declared as a byte, so only values from 0 to 255 fit.
        /// </summary>
        public byte FiscalSourceId
        {
            get => _FiscalSourceId;
            set => SetProperty(ref _FiscalSourceId, value);
        }
        private byte _FiscalSourceId;
        public int BarcodeId
        {
            get => _BarcodeId;
            set => SetProperty(ref _BarcodeId, value);
        }
        private int _BarcodeId;
        public string ProductBarcodeDescription
        {
            get => _ProductBarcodeDescription;
            set => SetProperty(ref _ProductBarcodeDescription, value);
        }
        private string _ProductBarcodeDescription;
        public string ProductBarcode
        {
            get => _ProductBarcode;
            set => SetProperty(ref _ProductBarcode, value);
        }
        private string _ProductBarcode;
        /// <summary>
        /// Unlike BarcodeResult.CostPrice, this field is nullable, so a missing cost reads as null
        /// rather than zero.
        /// </summary>
        public decimal? CostPrice
        {
            get => _CostPrice;
            set => SetProperty(ref _CostPrice, value);
        }
        private decimal? _CostPrice;
        public decimal OriginalPrice
        {
            get => _OriginalPrice;
            set => SetProperty(ref _OriginalPrice, value);
        }
        private decimal _OriginalPrice;
        public decimal SalePrice
        {
            get => _SalePrice;
            set => SetProperty(ref _SalePrice, value);
        }
        private decimal _SalePrice;
        public decimal Value
        {
            get => _Value;
            set => SetProperty(ref _Value, value);
        }
        private decimal _Value;
        
        public bool Inactive
        {
            get => _Inactive;
            set => SetProperty(ref _Inactive, value);
        }
        private bool _Inactive;
        
        public string Variation1
        {
            get => _Variation1;
            set => SetProperty(ref _Variation1, value);
        }
        private string _Variation1;
        public string Variation2
        {
            get => _Variation2;
            set => SetProperty(ref _Variation2, value);
        }
        private string _Variation2;

        /// <summary>
        /// VariationId1 and VariationId2 are plain ints, so an absent variation reads as zero here,
        /// whereas BarcodeResult declares its variation ids as nullable.
        /// </summary>
        public int VariationId1
        {
            get => _VariationId1;
            set => SetProperty(ref _VariationId1, value);
        }
        private int _VariationId1;
        public int VariationId2
        {
            get => _VariationId2;
            set => SetProperty(ref _VariationId2, value);
        }
        private int _VariationId2;
        public string VariationCode1
        {
            get => _VariationCode1;
            set => SetProperty(ref _VariationCode1, value);
        }
        private string _VariationCode1;
        public string VariationCode2
        {
            get => _VariationCode2;
            set => SetProperty(ref _VariationCode2, value);
        }
        private string _VariationCode2;
        
        /// <summary>
        /// This and the auto-properties that follow skip SetProperty, so assigning them never goes
        /// through the base class logic that the other setters use.
        /// </summary>
        public string DesignerCode { get; set; }
        
        /// <summary>
        /// Five nullable category slots, each null when no category is set for that level.
        /// </summary>
        public int? Category1Id { get; set; }

        public int? Category2Id { get; set; }

        public int? Category3Id { get; set; }

        public int? Category4Id { get; set; }

        public int? Category5Id { get; set; }
        
        public int? ProductSourceId
        {
            get => _ProductSourceId;
            set => SetProperty(ref _ProductSourceId, value);
        }
        private int? _ProductSourceId;
        public decimal Stock
        {
            get => _Stock;
            set => SetProperty(ref _Stock, value);
        }
        private decimal _Stock;
        
        public decimal EcommerceStock
        {
            get => _EcommerceStock;
            set => SetProperty(ref _EcommerceStock, value);
        }
        private decimal _EcommerceStock;
        public string CESTCode
        {
            get => _CESTCode;
            set => SetProperty(ref _CESTCode, value);
        }
        private string _CESTCode;

        /// <summary>
        /// BarcodeOrder is a byte here but an int in BarcodeResult, so copying a value above 255
        /// from there needs an explicit, range-limited conversion.
        /// </summary>
        public byte BarcodeOrder { get; set; }

        public int StoreId { get; set; }

        public string StoreName { get; set; }
        
        public string UrlImage { get; set; }
        
        /// <summary>
        /// The JSON keys follow these property names as spelled, so renaming the pair changes which
        /// keys are written.
        /// </summary>
        public int OrignalImageSizeWidth { get; set; }
        
        public int OrignalImageSizeHeight { get; set; }

        
        /// <summary>
        /// Unlike ProductResult, this grid is created in the constructor and so is never null on a
        /// new instance.
        /// </summary>
        public ProductInventoryGridResult ProductInventoryGrid
        {
            get => _ProductInventoryGrid;
            set => SetProperty(ref _ProductInventoryGrid, value);
        }
        ProductInventoryGridResult _ProductInventoryGrid;
        public ObservableCollection<ProductRelationResult> ProductRelation
        {
            get => _ProductRelation;
            set => SetProperty(ref _ProductRelation, value);
        }
        private ObservableCollection<ProductRelationResult> _ProductRelation;
        /// <summary>
        /// Starts as an empty collection from the constructor, so callers can add images without a
        /// null check.
        /// </summary>
        public ObservableCollection<ProductVariationImageResult> ProductImage
        {
            get => _ProductImage;
            set => SetProperty(ref _ProductImage, value);
        }
        private ObservableCollection<ProductVariationImageResult> _ProductImage;
    }
}
