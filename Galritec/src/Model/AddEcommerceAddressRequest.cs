/*
 * Carries the fields for adding one customer address: who it belongs to (CustomerDocument), where
 * it goes (StoreCode), whether it is the main address, and a TransactionNumber. It has no JSON
 * attributes, so how null or empty members are written depends on the caller's serializer
 * settings.
 */
namespace Galritec.Model
{
    public class AddEcommerceAddressRequest
    {
        public string Id { get; set; }

        public string CustomerDocument { get; set; }

        public string Address { get; set; }

        public string Number { get; set; }

        public string AdditionalInfo { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }

        public string AddressName { get; set; }

        public string StoreCode { get; set; }

        public bool IsMain { get; set; }

        public string TransactionNumber { get; set; }
    }
}
