/*
 * One invoice line: item id, quantity and price, all written as ints except the id.
 */
namespace Galritec.Model
{
    public class VtexInvoiceItem
    {
        public string id { get; set; }
        public int quantity { get; set; }
        public int price { get; set; }
    }
}
