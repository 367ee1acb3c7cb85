/*
 * Holds six yes/no flags for customer data; the bool constructor sets five of them to the given
 * value and leaves LoyaltyCategory false in both constructors.
 */
namespace Galritec.Cloud.Model
{
    public class CustomerRequest
    {
        public bool CustomerPhone { get; set; }
        public bool CustomerAddress { get; set; }
        public bool CustomerNetwork { get; set; }
        public bool CustomerFinality { get; set; }
        public bool CustomerFields { get; set; }
        public bool LoyaltyCategory { get; set; }
        public CustomerRequest()
        {

        }

        public CustomerRequest(bool config)
        {
            CustomerPhone = CustomerAddress = CustomerNetwork = CustomerFinality = CustomerFields = config;
        }
    }
}
