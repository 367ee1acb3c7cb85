/*
 * Plain shapes for a brand, a nested error body with a code, a message and an exception, and gift
 * cards. The gift-card list and each gift card also derive from GalritecApiResult, so they carry
 * the base result members.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class VtexBrand
    {
        public string id { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
    }

    public class VtexError
    {
        public VtexErrorItem error { get; set; }
    }

    public class VtexErrorItem
    {
        public string code { get; set; }
        public string message { get; set; }
        public VtexException exception { get; set; }
    }

    public class VtexGiftCardList : GalritecApiResult
    {
        /// <summary>
        /// The items list has no initializer and is null until set.
        /// </summary>
        public List<VtexGiftCard> items { get; set; }
    }

    public class VtexGiftCard : GalritecApiResult
    {
        public int id { get; set; }
        public string redemptionCode { get; set; }
        public decimal balance { get; set; }
        public string cardName { get; set; }
        public DateTime emissionDate { get; set; }
        public DateTime expiringDate { get; set; }
        public bool multipleCredits { get; set; }
        public bool multipleRedemptions { get; set; }
        public string customerId { get; set; }
        public bool restrictedToOwner { get; set; }
        public int statusId { get; set; }

        /// <summary>
        /// caption sits apart from the card fields above and, like the other strings, is null until
        /// set.
        /// </summary>
        public String caption { get; set; }

    }
}
