/*
 * Shapes a category's SKU list: the wrapper's Data holds entries with product and SKU ids,
 * sub-collection id, position, product name and SKU image URL.
 */
using System.Collections.Generic;

namespace Galritec.Partner.Vtex.Model
{
    public class VtexCategorySkusInfo
    {
        public List<VtexCategorySkus> Data { get; set; }
    }

    public class VtexCategorySkus
    {
        public int ProductId { get; set; }
        public int SkuId { get; set; }
        public int SubCollectionId { get; set; }
        public int Position { get; set; }
        public string ProductName { get; set; }
        public string SkuImageUrl { get; set; }
    }
}
