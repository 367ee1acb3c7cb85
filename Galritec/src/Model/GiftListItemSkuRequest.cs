/*
 * One gift list SKU line: SKU id, item value, gift-list SKU id and a purchased flag.
 */
namespace Galritec.Model
{
    public class GiftListItemSkuRequest
    {
        public int SkuId { get; set; }
        public decimal ItemValue { get; set; }
        public int GiftListSkuId { get; set; }
        public bool Purchased { get; set; }
    }
}
