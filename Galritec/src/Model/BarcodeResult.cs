/*
 * Holds one barcode record: ids linking it to a product, up to two optional variations and a
 * tenant, the barcode text and its description, three decimal prices, an ordering number and an
 * inactive flag. Each property setter passes its backing field and the new value to the inherited
 * SetProperty. The navigation properties for product, tenant and sale items carry JsonIgnore, so
 * only the scalar values travel in JSON.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Galritec.Model
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class BarcodeResult : GalritecApiResult
    {

        public int Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }
        private int _Id;
        public int ProductId
        {
            get => _ProductId;
            set => SetProperty(ref _ProductId, value);
        }
        private int _ProductId;
        /// <summary>
        /// Both variation ids are nullable, so a barcode can have neither variation; null here is
        /// distinct from zero.
        /// </summary>
        public int? Variation1Id
        {
            get => _Variation1Id;
            set => SetProperty(ref _Variation1Id, value);
        }
        private int? _Variation1Id;
        public int? Variation2Id
        {
            get => _Variation2Id;
            set => SetProperty(ref _Variation2Id, value);
        }
        private int? _Variation2Id;
        public int TenantId
        {
            get => _TenantId;
            set => SetProperty(ref _TenantId, value);
        }
        private int _TenantId;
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
        public decimal OriginalPrice
        {
            get => _OriginalPrice;
            set => SetProperty(ref _OriginalPrice, value);
        }
        private decimal _OriginalPrice;
        public decimal CostPrice
        {
            get => _CostPrice;
            set => SetProperty(ref _CostPrice, value);
        }
        private decimal _CostPrice;
        public decimal SalePrice
        {
            get => _SalePrice;
            set => SetProperty(ref _SalePrice, value);
        }
        private decimal _SalePrice;
        public int BarcodeOrder
        {
            get => _BarcodeOrder;
            set => SetProperty(ref _BarcodeOrder, value);
        }
        private int _BarcodeOrder;
        public bool Inactive
        {
            get => _Inactive;
            set => SetProperty(ref _Inactive, value);
        }
        private bool _Inactive;
        /// <summary>
        /// Newtonsoft.Json skips this property when writing and when reading JSON, so after
        /// deserialization Product stays null until code assigns it; Tenant and SaleItem below
        /// behave the same way.
        /// </summary>
        [JsonIgnore]
        public ProductResult Product
        {
            get => _Product;
            set => SetProperty(ref _Product, value);
        }
        private ProductResult _Product;
        [JsonIgnore]
        public TenantResult Tenant
        {
            get => _Tenant;
            set => SetProperty(ref _Tenant, value);
        }
        private TenantResult _Tenant;
        /// <summary>
        /// No constructor creates this collection, so it is null until assigned.
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<SaleItemResult> SaleItem
        {
            get => _SaleItem;
            set => SetProperty(ref _SaleItem, value);
        }
        private ObservableCollection<SaleItemResult> _SaleItem;
    }
}
