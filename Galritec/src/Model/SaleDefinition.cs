/*
 * Describes one sale as an API result. SaleDetailResult holds store, customer, discount, increase
 * and point figures, with a list of SaleDetailItem lines and a list of SaleCampaignActivated
 * entries, each giving a campaign's discount. All members are auto-properties with no logic.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Galritec.Model
{
    public class SaleCampaignActivated : GalritecApiResult
    {
        public int CampaignId { get; set; }
        public String CampaignName { get; set; }
        public decimal Discount { get; set; }
    }

    public class SaleDetailResult : GalritecApiResult
    {
        public int SaleId { get; set; }
        public String StoreCode { get; set; }
        public String StoreName { get; set; }
        public DateTime SaleDate { get; set; }
        public String SaleNumber { get; set; }
        public String CustomerDocument { get; set; }
        public String CustomerName { get; set; }
        public decimal Discount { get; set; }
        public decimal Increase { get; set; }
        public decimal DebitPoints { get; set; }
        public decimal DebitValue { get; set; }

        public decimal CreditPoints { get; set; }
        public decimal CreditValue { get; set; }

        /// <summary>
        /// Neither list is initialized, so Items and CampanhasAtivadas are null until assigned.
        /// </summary>
        public List<SaleDetailItem> Items { get; set; }

        public List<SaleCampaignActivated> CampanhasAtivadas { get; set; }
    }

    public class SaleDetailItem
    {
        public string ProductCode { get; set; }
        public string Description { get; set; }
        public string Barcode { get; set; }
        public string Variation1 { get; set; }
        public string Variation2 { get; set; }
        /// <summary>
        /// Quantity is an int, so items are counted in whole units, while Price is decimal.
        /// </summary>
        public int Quantity { get; set; }

        public decimal Price{get;set;}
    }

}
