/*
 * Returns one page of product scale reprices, each row giving a product code, a quantity, a unit
 * price and a discount percent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Model;


namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignProductRepriceResponse : ApiPageResult
    {
        public List<ProductRepriceResponse> ProductScaleReprices { get; set; }

    }
    public class ProductRepriceResponse
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal DiscountPercent { get; set; }
    }
}
