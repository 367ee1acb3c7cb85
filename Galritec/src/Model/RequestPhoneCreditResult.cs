/*
 * Returns a CreditId and a Receipt text together with Value, AreaCode and PhoneNumber.
 */
namespace Galritec.Model
{
    public class RequestPhoneCreditResult : GalritecApiResult
    {
        public int CreditId { get; set; }

        public decimal Value { get; set; }

        public string AreaCode { get; set; }

        public string PhoneNumber { get; set; }

        public string Receipt { get; set; }

    }
}
