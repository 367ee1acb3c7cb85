/*
 * Input for an inventory lookup: store, product, price table and variation codes, an optional SKU
 * list, a product grid, a seller list, and a postal code and country. It does not extend
 * GalritecApiResult.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GetEcommerceInventoryRequest
    {
        public string StoreCode { get; set; }
        public string ProductCode { get; set; }
        public string PriceTable { get; set; }
        public string Variation1Code { get; set; }
        public string Variation2Code { get; set; }
        public string TransactionNumber { get; set; }
        public List<GetEcommerceSku> SkuList { get; set; }
        public ProductInventoryGridResult Product { get; set; }
        public string SellerList { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
    }
}
