/*
 * Describes a campaign with its discount details and use counts, all as plain settable properties.
 */
using System;

namespace Galritec.Model
{
    public class GalritecDocumentDueCampaign : GalritecApiResult
    {
        public int CampaignId { get; set; }

        public String CampaignName { get; set; }

        /// <summary>
        /// EndDate is nullable, so a campaign can carry no end date.
        /// </summary>
        public DateTime? EndDate { get; set; }

        public String DiscountDescription { get; set; }

        public bool Optional { get; set; }

        public bool Exclusive { get; set; }

        public int CustomerActivationQty { get; set; }

        public int UsedQuantity { get; set; }

        public bool CanUse { get; set; }

        public decimal DiscountValue { get; set; }

        public String CommercialDescription { get; set; }
    }
}
