/*
 * Describes one product line as campaign logic sees it: product and category identifiers, several
 * quantity and price figures, discounts, and the campaigns it activated. Most members are plain
 * settable values. GrossValue, UsedOriginalValue and UsedEffectiveValue are computed from other
 * members on each read. The last two, along with CustomActivatedQuantity, are skipped by Json.NET.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class CampaignOperation : GalritecApiResult
    {
        public int Id { get; set; }
        public string ProductNcm { get; set; }
        public string ProductCode { get; set; }
        public string ProductSku { get; set; }
        public string ReferenceCode { get; set; }
        public int? ProductId { get; set; }
        public int? Category1Id { get; set; }
        public int? Category2Id { get; set; }
        public int? Category3Id { get; set; }
        public int? Category4Id { get; set; }
        public int? Category5Id { get; set; }
        public decimal StartQuantity { get; set; }
        public decimal OriginalQuantity { get; set; }
        public decimal Quantity { get; set; }
        public decimal UsedQuantity { get; set; }
        public decimal Price { get; set; }
        public decimal Value { get; set; }
        public decimal Discount { get; set; }
        public decimal ManualDiscount { get; set; }
        public decimal ExchangeValue { get; set; }
        public decimal EffectivePrice { get; set; }
        public decimal OriginalPrice { get; set; }
        public decimal CostPrice { get; set; }

        public decimal EffectiveValue { get; set; }

        /// <summary>
        /// Has no setter and is computed on each read as Price plus Discount; for a Price of 90 and
        /// a Discount of 10 it returns 100.
        /// </summary>
        public decimal GrossValue { get { return this.Price + Discount; } }
        public string Promocode { get; set; }
        public List<int> DiscountReason { get; set; }
        /// <summary>
        /// Each int key maps to a decimal and an int pair; the dictionary stays null until
        /// assigned.
        /// </summary>
        public Dictionary<int, Tuple<decimal, int>> ActivatedCampaign { get; set; }

        /// <summary>
        /// Points to another CampaignOperation instance, so operations can form a chain through
        /// this member.
        /// </summary>
        public CampaignOperation SourceOperation { get; set; }

        public bool Remove { get; set; }
        public bool MarkedUpProductAlreadyActivatedCampaign { get; set; }
        /// <summary>
        /// Both values multiply by UsedQuantity, not Quantity: an OriginalPrice of 20 with a
        /// UsedQuantity of 3 gives 60. JsonIgnore keeps them out of JSON, so they are recomputed
        /// from the stored fields after deserialization.
        /// </summary>
        [JsonIgnore]
        public decimal UsedOriginalValue { get { return this.OriginalPrice * this.UsedQuantity; } }
        [JsonIgnore]
        public decimal UsedEffectiveValue { get { return this.EffectivePrice * this.UsedQuantity; } }

        public decimal OriginalDiscount { get; set; }

        [JsonIgnore]
        public decimal CustomActivatedQuantity { get; set; }
        public bool IsAssociatedCampaign { get; set; }
    }
}
