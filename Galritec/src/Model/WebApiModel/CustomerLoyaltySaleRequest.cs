/*
 * Customer search filter combining id lists for programs, stores, categories and exclusions with
 * month counts, date bounds, recency and frequency, demographic lists and flags. Nullable dates
 * can be left unset, and the bool flags default to false.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model.WebApiModel
{
    public class CustomerLoyaltySaleRequest
    {
        public Byte SearchType { get; set; }
        public bool CanSearch { get; set; }
        public List<int> LoyaltyProgramList { get; set; }
        public List<int> StoreList { get; set; }
        public List<int> CategoryList { get; set; }
        public List<int> CustomerWithoutList { get; set; }
        public int MonthAdded { get; set; }
        public Boolean ByBirthDate { get; set; }
        public int MonthNoSale { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// A byte, so BirthMonth ranges 0 to 255.
        /// </summary>
        public byte BirthMonth { get; set; }
        public int Recency { get; set; }
        public int Frequency { get; set; }

        /// <summary>
        /// Value, ValueTo and LoyaltyValue are strings, not decimals, so any numeric parsing
        /// happens wherever they are read.
        /// </summary>
        public string Value { get; set; }
        public string ValueTo { get; set; }
        public string LoyaltyValue { get; set; }

        public List<int> Gender { get; set; }
        public List<int> MaritalState { get; set; }
        public List<int> Age { get; set; }

        public DateTime? LoyaltyMaturity { get; set; }
        public DateTime? LastBuyDate { get; set; }
        /// <summary>
        /// MonthWithSale and MonthWithoutSale are typed as full nullable dates rather than month
        /// numbers.
        /// </summary>
        public DateTime? MonthWithSale { get; set; }
        public DateTime? MonthWithoutSale { get; set; }
        public bool CustomerWithSales { get; set; }

        public bool LoyaltyFilter { get; set; }
    }
}
