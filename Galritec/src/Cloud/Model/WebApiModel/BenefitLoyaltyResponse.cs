/*
 * Returns a page of loyalty benefits, each with an id, additional points and an additional
 * multiplier.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Model;

namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignBenefitLoyaltyResponse : ApiPageResult
    {
        public List<BenefitLoyaltyResponse> LoyaltyBenefits { get; set; }
    }
    public class BenefitLoyaltyResponse
    {
        public int Id { get; set; }
        public decimal AdditionalPoints { get; set; }
        public decimal AdditionalMultiplier { get; set; }
    }
}
