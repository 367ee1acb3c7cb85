/*
 * The customer and sale ids here are non-nullable, so unset values read as zero.
 */
namespace Galritec.Model
{
    public class SaleCustomerRequest : GalritecApiResult
    {
        public string Document { get; set; }
        public int CustomerId { get; set; }
        public long SaleId { get; set; }
        public long SaleReturnId { get; set; }
    }

}
