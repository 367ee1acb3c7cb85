/*
 * Address lookup request with customer document, email, store code and transaction number. It
 * inherits GalritecApiResult.
 */
namespace Galritec.Model
{
    public class GetEcommerceAddressRequest : GalritecApiResult
    {
        public string customerDocument { get; set; }
        public string customerEmail { get; set; }
        public string storeCode { get; set; }
        public string transactionNumber { get; set; }

    }
}
