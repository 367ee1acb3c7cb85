/*
 * Result whose only payload is a product's Active flag.
 */
namespace Galritec.Model
{
    public class StoreActiveProductResult : GalritecApiResult
    {
        public bool Active { get; set; }
    }
}
