/*
 * Groups nested types for a loyalty-program exchange: a request built from a customer and a cart
 * of items with totals, and a response with an id, provider, balance and a transaction object.
 * Because the types are nested, callers name them through the outer class, as in
 * VtexLoyaltyProgram.VtexGiftCart.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class VtexLoyaltyProgram
    {
        public class VtexGiftCustomer
        {
            public string id { get; set; }
            public string email { get; set; }
            public string document { get; set; }
        }

        public class VtexGiftCartItem
        {
            public string productId { get; set; }
            public string id { get; set; }
            public string refId { get; set; }
            public string name { get; set; }
            public decimal price { get; set; }
            /// <summary>
            /// Quantity is decimal here, unlike the int quantity on sale items, so fractional
            /// amounts fit.
            /// </summary>
            public decimal quantity { get; set; }
        }

        public class VtexGiftCart
        {
            public decimal grandTotal { get; set; }
            public string redemptionCode { get; set; }
            public decimal discounts { get; set; }
            public decimal shipping { get; set; }
            public decimal taxes { get; set; }
            public decimal itemsTotal { get; set; }
            public List<VtexGiftCartItem> items { get; set; }
        }

        public class VtexLoyaltyProgramRequest
        {
            public VtexGiftCustomer client { get; set; }
            public VtexGiftCart cart { get; set; }
        }

        public class VtexLoyaltyProgramResponse
        {
            /// <summary>
            /// The constructor creates _self up front, so a freshly built response has it set
            /// rather than null.
            /// </summary>
            public VtexLoyaltyProgramResponse()
            {
                this._self = new VtexGiftCardTransaction.Transaction();
            }

            public string id { get; set; }
            public string provider { get; set; }
            public decimal balance { get; set; }
            public VtexGiftCardTransaction.Transaction _self { get; set; }

        }

    }
}
