/*
 * Returns a coupon group's details together with one page of its coupons and the paging figures
 * for that page.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Galritec.Model;

namespace Galritec.Cloud.Model
{
    public class CouponGroupResult : GalritecApiResult
    {
        public IEnumerable<CouponData> Coupons { get; set; }

        public CouponGroupResult()
        {
            // Starts as an empty sequence so a result without coupons can be enumerated without a
            // null check, unless a caller assigns null.
            Coupons = Enumerable.Empty<CouponData>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string UtmCampaign { get; set; }
        public string UtmSource { get; set; }
        public int MaxUsage { get; set; }
        public int TotalQuantity { get; set; }
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public int TotalPages { get; set; }


    }
}
