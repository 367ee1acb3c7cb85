/*
 * Holds the outcome of checking one product against a campaign benefit: quantities, percent or
 * final-value settings, position and benefit product id, plus a nested ProductCalculatedDiscount.
 * The outer constructor fills DiscountResult with a zero discount through the internal
 * constructor. The public nested constructor computes the unit and total discount from a
 * CampaignOperation's EffectivePrice and Quantity.
 */
using System;

namespace Galritec.Model
{
	public class CampanhaBeneficioProductCheck
	{
		public CampanhaBeneficioProductCheck()
		{
			DiscountResult = new ProductCalculatedDiscount();
		}

        /// <summary>
        /// Quantidade no benefício
        /// </summary>
        public decimal Quantity { get; set; }

        public decimal DiscountPercent { get; set; }

        public decimal FinalValue { get; set; }

        public int FoundItemId { get; set; }

        public decimal DiscountQty { get; set; }

        public bool Cumulative { get; set; }

        public short CumulativeCount { get; set; }


        /// <summary>
        /// Posição no interor do objeto de beneficio da eventual campanha
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Id do Produto do beneficio
        /// </summary>
        public int BenefitProductId { get; set; }

        public ProductCalculatedDiscount DiscountResult { get; set; }

        public class ProductCalculatedDiscount
        {
            internal ProductCalculatedDiscount() { }

            /// <summary>
            /// type must be exactly "percent" or "finalvalue", matched case-sensitively, and
            /// anything else throws NotImplementedException. For percent, price 50 and value 10
            /// give unit 5, and quantity 3 gives total 15. For finalvalue, value is the target
            /// price, so price 50 and value 40 give unit 10 and total 30.
            /// </summary>
            public ProductCalculatedDiscount(CampaignOperation item, string type, decimal value)
            {
                if (type == "percent")
                {
                    UnitDiscount = item.EffectivePrice * (value / 100.00M);

					Total = UnitDiscount * item.Quantity;
                }
                else if(type =="finalvalue")
                {
                    UnitDiscount = item.EffectivePrice - value;

                    Total = UnitDiscount * item.Quantity;
                }
                else
                    throw new NotImplementedException("tipo de benefício de Produto não implementado");
            }

            public decimal UnitDiscount { get; private set; }
            public decimal Total { get; private set; }
        }
    }
}
