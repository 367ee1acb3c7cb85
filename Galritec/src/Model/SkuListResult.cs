/*
 * One SKU row as an API result: ids, description, code, barcode, value, image URL and the image's
 * original height and width.
 */
namespace Galritec.Model
{
    public class SkuListResult : Framework.Model.GalritecApiResult
    {
        public int Id { get; set; }

        public int SkuId { get; set; }

        public string Description { get; set; }

        public string Code { get; set; }

        public string ProductBarcode { get; set; }

        public decimal Value { get; set; }

        public string UrlImage { get; set; }

        public int OrignalImageSizeHeight { get; set; }

        public int OrignalImageSizeWidth { get; set; }

    }
}
