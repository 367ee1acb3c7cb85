/*
 * Result holding a document, a PreSaleId and three decimal amounts, with no attributes, so
 * serializers use the property names.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class GetCustomerChangeDetailResult : GalritecApiResult
    {
        public string Document { get; set; }
        public int PreSaleId { get; set; }
        public decimal Value { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal Total { get; set; }
    }
}
