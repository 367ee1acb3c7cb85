/*
 * Result of an order-candidate search. Payload lists SearchOrderCandidate entries, each with
 * customer contact data, site, nullable created, modified and converted dates, status, basket
 * total, and the products with their SKU ids. Payload and ProductsAndVariations have no
 * initializer and stay null until they are assigned.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GetSearchOrdersCandidatesResult : GalritecApiResult
    {
        public List<SearchOrderCandidate> Payload { get; set; }
    }

    public class SearchOrderCandidate
    {
        public long CustomerID { get; set; }
        public string CustomerEmail { get; set; }
        public int WebSiteID { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public DateTime? ConvertedDate { get; set; }
        public string Status { get; set; }
        public string WebSiteName { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerCellPhone { get; set; }
        public decimal BasketTotal { get; set; }
        public List<ProductsAndVariation> ProductsAndVariations { get; set; }
    }

    public class ProductsAndVariation
    {
        /// <summary>
        /// SKus starts as an empty list, unlike the other collections in this file.
        /// </summary>
        public ProductsAndVariation()
        {
            SKus = new List<int>();
        }
        public int ProductID { get; set; }

        public List<int> SKus { get; set; }
    }
}
