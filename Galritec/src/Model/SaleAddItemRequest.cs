/*
 * Bundles what is needed to add an item to a sale: a nested SaleRequest and ProductRequest, an
 * optional product view, item and sale type enums, the sale id, an optional return sale id and a
 * GetSale flag.
 */
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class SaleAddItemRequest : GalritecApiResult
    {
        /// <summary>
        /// Sale and Product are created here so callers can set their fields directly; ProductView
        /// is left null until a caller supplies one.
        /// </summary>
        public SaleAddItemRequest()
        {
            Sale = new SaleRequest();
            Product = new ProductRequest();
        }

        public SaleRequest Sale
        {
            get => _Sale;
            set => SetProperty(ref _Sale, value);
        }
        private SaleRequest _Sale;
        public ProductRequest Product
        {
            get => _Product;
            set => SetProperty(ref _Product, value);
        }
        private ProductRequest _Product;
        public ProductViewResult ProductView
        {
            get => _ProductView;
            set => SetProperty(ref _ProductView, value);
        }
        private ProductViewResult _ProductView;
        public ItemSaleTypeEnum ItemSaleType
        {
            get => _ItemSaleType;
            set => SetProperty(ref _ItemSaleType, value);
        }
        private ItemSaleTypeEnum _ItemSaleType;
        public SaleTypeEnum SaleType
        {
            get => _SaleType;
            set => SetProperty(ref _SaleType, value);
        }
        private SaleTypeEnum _SaleType;
        /// <summary>
        /// ReturnSaleId is nullable while SaleId is not, so a missing return sale is null but an
        /// unset sale id reads as zero.
        /// </summary>
        public long? ReturnSaleId
        {
            get => _ReturnSaleId;
            set => SetProperty(ref _ReturnSaleId, value);
        }
        private long? _ReturnSaleId;
        public long SaleId
        {
            get => _SaleId;
            set => SetProperty(ref _SaleId, value);
        }
        private long _SaleId;
        /// <summary>
        /// A plain auto-property, so unlike the properties above it bypasses SetProperty.
        /// </summary>
        public bool GetSale { get; set; }
    }
}
