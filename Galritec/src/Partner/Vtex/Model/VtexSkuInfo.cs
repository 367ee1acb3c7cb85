/*
 * Holds one SKU's details: product and SKU ids with their reference ids, names, variation code,
 * full name, image URL, EAN and category.
 */
namespace Galritec.Partner.Vtex.Model
{
    public class VtexSkuInfo
    {
        public int ProductId { get; set; }
        public string ProductRefId { get; set; }
        public string ProductName { get; set; }
        public int SkuId { get; set; }
        public string SkuRefId { get; set; }
        public string SkuName { get; set; }
        public string SkuCodeVariation { get; set; }
        public string NameComplete { get; set; }
        public string ImageUrl { get; set; }
        public string Ean { get; set; }
        public string Category { get; set; }
    }
}
