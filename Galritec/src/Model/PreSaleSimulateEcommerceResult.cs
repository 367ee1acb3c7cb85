/*
 * Two-level simulation result. The outer type holds pre-sale identifiers, customer and vitrine
 * flags and a VTEX user id. It also holds a list of per-item results, each with delivery address
 * fields, gift list data and its own SimulateEcommerceResult.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class PreSaleSimulateEcommerceItemResult : GalritecApiResult
    {
        public string VtexAddressId { get; set; }

        /// <summary>
        /// A plain int, so an item without a gift list reads 0 here, while the submit request uses
        /// int? for the same id.
        /// </summary>
        public int GiftListId { get; set; }

        public string GiftListName { get; set; }

        public bool InStorePickup { get; set; }

        public string AddressType { get; set; }

        public string AddressName { get; set; }

        public string ReceiverName { get; set; }

        public string ZipCode { get; set; }

        public string Address { get; set; }

        public string Number { get; set; }

        public string AdditionalInfo { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Country { get; set; }

        public string AddressReference { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Simulation detail for this one entry; it stays null until something assigns it.
        /// </summary>
        public SimulateEcommerceResult Simulate { get; set; }

    }

    public class PreSaleSimulateEcommerceResult : GalritecApiResult
    {
        public int PreSaleId { get; set; }

        public string TransactionNumber { get; set; }

        public bool HasCustomer { get; set; }

        public bool HasVitrine { get; set; }

        public string VtexUserId { get; set; }

        /// <summary>
        /// Each entry is a GalritecApiResult too, so an item can carry result fields separate from
        /// the outer result.
        /// </summary>
        public List<PreSaleSimulateEcommerceItemResult> SimulatedItens { get; set; }

    }
}
