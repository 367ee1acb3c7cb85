/*
 * Request shapes for the submit step: a pre-sale's chosen shipping name, and a per-item submission
 * with gift list, address, SLA, price and delivery estimate.
 */
namespace Galritec.Model
{
    public class SelectedShippingRequest
    {
        public int PreSaleId { get; set; }

        public string ShippingName { get; set; }

    }

    public class PreSaleSubmitEcommerceItemRequest
    {

        public int PreSaleId { get; set; }
        /// <summary>
        /// Nullable, so an item with no gift list holds null rather than 0; PickupInStoreId follows
        /// the same rule.
        /// </summary>
        public int? GiftListId { get; set; }

        public string GiftListName { get; set; }

        public string VtexIdAddress { get; set; }

        public string SelectedSla { get; set; }

        public decimal DeliveryPrice { get; set; }

        public int EstimatedDays { get; set; }

        public bool BusinessDays { get; set; }

        public int? PickupInStoreId { get; set; }
    }
}
