/*
 * One SKU, with two variation values and a byte order value for Variation2.
 */
namespace Galritec.Model
{
    public class GetEcommerceSku
    {
        public string Sku { get; set; }
        public string Variation1 { get; set; }
        public string Variation2 { get; set; }
        public byte Variation2Order { get; set; }
    }
}
