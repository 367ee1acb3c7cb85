/*
 * Carries the result of a product query: collections of product views, search hits, relations and
 * store inventory, an inventory grid, quantity totals and page counters. Every property except
 * ProductVariation sets its backing field through the inherited SetProperty. The constructor
 * creates four of the five collections, so ProductInventoryGrid and ProductVariation start out
 * null.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class ProductResult : GalritecApiResult
    {
        /// <summary>
        /// Creating these collections up front lets callers enumerate them or add to them right
        /// after construction without a null check.
        /// </summary>
        public ProductResult()
        {
            ProductView = new ObservableCollection<ProductViewResult>();
            SearchedProduct = new ObservableCollection<SearchProductResult>();
            ProductRelation = new ObservableCollection<ProductRelationResult>();
            StoreInventory = new ObservableCollection<ProductStoreInventoryResult>();
        }

        public ProductInventoryGridResult ProductInventoryGrid
        {
            get => _ProductInventoryGrid;
            set => SetProperty(ref _ProductInventoryGrid, value);
        }
        ProductInventoryGridResult _ProductInventoryGrid;
        public ObservableCollection<ProductViewResult> ProductView
        {
            get => _ProductView;
            set => SetProperty(ref _ProductView, value);
        }
        private ObservableCollection<ProductViewResult> _ProductView;
        public ObservableCollection<SearchProductResult> SearchedProduct
        {
            get => _SearchedProduct;
            set => SetProperty(ref _SearchedProduct, value);
        }
        private ObservableCollection<SearchProductResult> _SearchedProduct;
        public ObservableCollection<ProductRelationResult> ProductRelation
        {
            get => _ProductRelation;
            set => SetProperty(ref _ProductRelation, value);
        }
        private ObservableCollection<ProductRelationResult> _ProductRelation;
        public ObservableCollection<ProductStoreInventoryResult> StoreInventory
        {
            get => _StoreInventory;
            set => SetProperty(ref _StoreInventory, value);
        }
        private ObservableCollection<ProductStoreInventoryResult> _StoreInventory;
        /// <summary>
        /// This property writes its field directly instead of through SetProperty, and the
        /// constructor does not create it, so it is null until assigned.
        /// </summary>
        public ObservableCollection<ProductStoreInventoryResult> ProductVariation { get => _ProductVariation; set => _ProductVariation = value; }
        private ObservableCollection<ProductStoreInventoryResult> _ProductVariation;

        /// <summary>
        /// Quantity here is an int, whereas ProductRequest.Quantity is a decimal, so a fractional
        /// quantity cannot be held in this field.
        /// </summary>
        public int Quantity
        {
            get => _Quantity;
            set => SetProperty(ref _Quantity, value);
        }
        private int _Quantity;


        public int TotalQuantity
        {
            get => _TotalQuantity;
            set => SetProperty(ref _TotalQuantity, value);
        }
        private int _TotalQuantity;

        public int Page
        {
            get => _Page;
            set => SetProperty(ref _Page, value);
        }
        private int _Page;

        public int TotalPage
        {
            get => _TotalPage;
            set => SetProperty(ref _TotalPage, value);
        }
        private int _TotalPage;
    }
}
