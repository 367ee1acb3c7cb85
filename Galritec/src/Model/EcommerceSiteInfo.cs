/*
 * Holds the settings for one site: upload and download switches, SOAP and REST credentials, brand
 * and sales channel, store codes for inventory and billing, and flags that switch product, image,
 * inventory and price integration. Every member is a plain auto-property that holds false, 0 or
 * null until it is set.
 */
using System;

namespace Galritec.Model
{
    public class EcommerceSiteInfo : GalritecApiResult
    {
        public string Site { get; set; }

        public bool Upload { get; set; }

        public bool Download { get; set; }

        public byte Type { get; set; }

        public string SoapUser { get; set; }

        public string SoapPassword { get; set; }

        public string RestKey { get; set; }

        public string RestToken { get; set; }

        public string Brand { get; set; }

        public int SalesChannel { get; set; }

        public string ImageNameFormat { get; set; }

        public int ColorId { get; set; }

        public int SizeId { get; set; }

        public string InventoryStoreCode { get; set; }

        public string BillingStoreCode { get; set; }

        public string SalesmanCode { get; set; }

        public bool UpdateProduct { get; set; }

        public bool UpdateImage { get; set; }

        public bool LoadIdsOnDemand { get; set; }

        public string AtgRequestUrl { get; set; }

        /// <summary>
        /// A pair of strings with unnamed parts, read through Item1 and Item2; it stays null until
        /// assigned.
        /// </summary>
        public Tuple<string, string> AddInventoryStoreCode { get; set; }

        public bool InventoryIntegration { get; set; }

        public bool AllowInStorePickup { get; set; }

        public bool PriceIntegration { get; set; }

        public string LocalBrandCode { get; set; }
    }
}
