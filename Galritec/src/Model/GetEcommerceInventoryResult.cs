/*
 * Result of an inventory lookup: a per-entry inventory list, a product grid, a product group, and
 * flags for loading, hiding and split shipping, plus a nullable InvoiceSale.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GetEcommerceInventoryResult : GalritecApiResult
    {
        public string ProductGroup { get; set; }
        public List<EcommerceInventory> EcommerceInventoryList { get; set; }
        public ProductInventoryGridResult ProductInventoryGrid { get; set; }
        public bool LoadInventory { get; set; }
        public bool HideInventory { get; set; }
        public bool SplitShipping { get; set; }
        public bool? InvoiceSale { get; set; }

        /// <summary>
        /// Starts the inventory list empty, so a new result can take entries without a null check.
        /// </summary>
        public GetEcommerceInventoryResult()
        {
            EcommerceInventoryList = new List<EcommerceInventory>();
        }
    }
}
