/*
 * One shipping option from a simulation: original and final price, the delivery estimate, an
 * address id, and store pickup details when the option is a pickup.
 */
using System;

namespace Galritec.Model
{
    public class SimulateEcommerceLogistics
    {
        public int? GiftListId { get; set; }
        public string LogisticsName { get; set; }
        public decimal OriginalPrice { get; set; }
        public decimal Price { get; set; }
        public int EstimatedDays { get; set; }
        public DateTime EstimatedDate { get; set; }
        public bool BusinessDays { get; set; }
        public string VtexAddressId { get; set; }
        public int? PickupInStoreId { get; set; }
        public bool InStorePickup { get; set; }
        public string PickupStoreCode { get; set; }
        public int ShippingTimeInDays { get; set; }
        /// <summary>
        /// Unlike the other members, this name is lower-case. Json.NET matches it
        /// case-insensitively when reading but writes it as pickupStoreInfo.
        /// </summary>
        public VtexSimulationPickupStoreInfo pickupStoreInfo { get; set; }
    }
}
