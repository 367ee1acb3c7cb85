/*
 * Request body for adding a tailoring order: sale header fields plus a list of
 * AddTailoringOrderItem lines.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class AddTailoringOrderRequest
    {
        // Cabeçalho
        public string StoreCode { get; set; }
        public string SalesmanCode { get; set; }
        public string CustomerDocument { get; set; }
        public string SaleNumber { get; set; }
        /// <summary>
        /// Total is stored as given, and nothing here checks it against the sum of the item prices.
        /// </summary>
        public decimal Total { get; set; }
        public string Comments { get; set; }

        // Detalhes
        public List<AddTailoringOrderItem> Items { get; set; }
    }
}
