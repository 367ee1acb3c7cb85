using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Galritec.Model
{
    /// <summary>
    /// A campaign rule entry, with the product, category or grouping it targets, and the cart lines
    /// that matched it.
    /// </summary>
    public class CampaignShoppingCart : GalritecApiResult
    {
        public int Id { get; set; }
        public string ProductCode { get; set; }
        public string ReferenceCode { get; set; }
        public string NcmCode { get; set; }
        public int? ProductId { get; set; }
        public int? Category1Id { get; set; }
        public int? Category2Id { get; set; }
        public int? Category3Id { get; set; }
        public int? Category4Id { get; set; }
        public int? Category5Id { get; set; }

        public int? GroupingId { get; set; }

        public decimal Quantity { get; set; }
        public decimal OriginalQuantity { get; set; }
        public bool Exclude { get; set; }
        /// <summary>
        /// Nullable, so "not set" can be told apart from an explicit false.
        /// </summary>
        public bool? ExcludeFromBenefit { get; set; }

        /// <summary>
        /// Quantidade de vezes que o produto ativou o desconto acumulado.
        /// Formula: TotalFoundItems / quantidade no carrinho - TotalReturned
        /// </summary>
        public int ActivationQty
        {
            // Adds up the matched lines' Quantity, divides by this entry's Quantity and truncates
            // toward zero, then subtracts ReturnedQty. For example, a sum of 5 with Quantity 2
            // gives 2, and then ReturnedQty is taken off.
            get
            {
                if (this.FoundItems != null && this.Quantity != 0) return (Int32)(this.FoundItems.Sum(it => it.Quantity) / this.Quantity) - this.ReturnedQty;
                // When Quantity is 0 the sum is used without dividing, to avoid division by zero;
                // with no matches the sum counts as 0, so the result can go negative.
                return (Int32)(this.FoundItems?.Sum(it => it.Quantity) ?? 0) - this.ReturnedQty;
            }
        }
        /// <summary>
        /// Quantidade de vezes que o produto ativou o desconto sem a quantidade de devolução.
        /// Formula: TotalFoundItems / quantidade no carrinho
        /// </summary>
        public int StartActivationQty
        {
            // Same calculation as ActivationQty but using StartQuantity and without subtracting
            // returns; a sum of 7 with Quantity 3 gives 2.
            get
            {
                if (this.FoundItems != null && this.Quantity != 0) return (Int32)(this.FoundItems.Sum(it => it.StartQuantity) / this.Quantity);
                return (Int32)(this.FoundItems?.Sum(it => it.StartQuantity) ?? 0);
            }
        }

        /// <summary>
        /// ActivationQty and StartActivationQty treat null here as zero matches.
        /// </summary>
        public List<CampaignOperation> FoundItems { get; set; }
        public int ReturnedQty { get; set; }
        public int? CategoryClassificationId { get; set; }
    }


}
