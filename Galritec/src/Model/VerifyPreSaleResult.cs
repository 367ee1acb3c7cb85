
/*
 * API result with two flags, HasCustomer and HasVitrine.
 */
namespace Galritec.Model
{
    public class VerifyPreSaleResult : GalritecApiResult
    {
        public bool HasCustomer { get; set; }

        public bool HasVitrine { get; set; }
    }
}
