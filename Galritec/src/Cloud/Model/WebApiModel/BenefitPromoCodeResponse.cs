/*
 * Returns a page of promo-code benefits, each pairing an id with a promo code string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Model;

namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignBenefitPromoCodeResponse : ApiPageResult
    {
        public List<BenefitPromoCodeResponse> PromoCodeBenefits { get; set; }
    }
    public class BenefitPromoCodeResponse
    {
        public int Id { get; set; }
        public string PromoCode { get; set; }
    }
}
