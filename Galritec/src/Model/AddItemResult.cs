/*
 * Result of adding an item, carrying the pre-sale, the added item, a remarks flag, an optional new
 * price, search matches and inventory.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class AddItemResult : GalritecApiResult
    {
        public PreSaleResult PreSale { get; set; }
        public PreSaleItemResult PreSaleItem { get; set; }
        public bool HasRemarks { get; set; }
        public decimal? NewPrice { get; set; }
        public List<PreSaleSearchResult> PreSaleSearch { get; set; }
        public GetEcommerceInventoryResult VitrineInventory { get; set; }
    }
}
