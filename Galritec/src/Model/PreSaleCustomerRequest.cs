/*
 * Request naming a customer by document or id, with optional pre-sale and pre-sale return ids.
 */
namespace Galritec.Model
{
    public class PreSaleCustomerRequest : GalritecApiResult
    {
        public string Document { get; set; }
        public int? CustomerId { get; set; }
        public int? PreSaleId { get; set; }
        public int? PreSaleReturnId { get; set; }
    }
}
