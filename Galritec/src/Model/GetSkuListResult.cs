/*
 * Page of SkuListResult items for one profile user, with Quantity and TotalQuantity counts, Page
 * and TotalPage position, and a decimal TotalValue.
 */
using System.Collections.Generic;

namespace Galritec.Model
{    
    public class GetSkuListResult : GalritecApiResult
    {
        public string ProfileUserId { get; set; }

        public List<SkuListResult> SkuList { get; set; }
        public int Quantity { get; set; }

        public int TotalQuantity { get; set; }

        public int Page { get; set; }

        public int TotalPage { get; set; }

        public decimal TotalValue { get; set; }

    }
}
