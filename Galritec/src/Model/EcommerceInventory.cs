/*
 * Holds one item's stock count and price, keyed by ItemId and Sku.
 */
namespace Galritec.Model
{
    public class EcommerceInventory
    {
        public int ItemId { get; set; }

        public string Sku { get; set; }

        public int Inventory { get; set; }

        public decimal Price { get; set; }
    }
}
