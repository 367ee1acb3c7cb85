/*
 * Input for a simulation: store and customer identifiers, destination postal code and country, the
 * pickup choice with its store code and shipping days, and the items to simulate.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SimulateEcommerceRequest
    {
        public string StoreCode { get; set; }
        public string StoreEmail { get; set; }
        public string CustomerDocument { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string TransactionNumber { get; set; }

        public bool InStorePickup { get; set; }
        public string PickupStoreCode { get; set; }
        public int ShippingTimeInDays { get; set; }

        public List<SimulateEcommerceItem> Items { get; set; }
    }
}
