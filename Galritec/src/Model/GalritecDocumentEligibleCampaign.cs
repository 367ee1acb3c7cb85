/*
 * Has the same campaign fields as the due-campaign type and adds a photo, a redirect address,
 * tenant fields and a tag list. Only EndDate carries formatting metadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class GalritecDocumentEligibleCampaign : GalritecApiResult
    {

        public int CampaignId { get; set; }
        public String CampaignName { get; set; }

        /// <summary>
        /// DisplayFormat renders EndDate as a two-digit day, two-digit month and four-digit year
        /// separated by slashes.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}")]
        public DateTime? EndDate { get; set; }
        public String DiscountDescription { get; set; }
        public bool Optional { get; set; }
        public bool Exclusive { get; set; }
        public int CustomerActivationQty { get; set; }
        public int UsedQuantity { get; set; }
        public bool CanUse { get; set; }
        public decimal DiscountValue { get; set; }
        public String CommercialDescription { get; set; }

        public String CampaignPhoto { get; set; }
        public string RedirectUrl { get; set; }

        public int TenantId { get; set; }
        public String TenantName { get; set; }

        /// <summary>
        /// CampaignTags has no initializer, so it stays null until assigned.
        /// </summary>
        public List<String> CampaignTags { get; set; }

    }
}
