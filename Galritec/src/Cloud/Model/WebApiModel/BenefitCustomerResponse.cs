/*
 * Returns a page of customer benefits, each exposing its attribute type as an Id and Description
 * pair in place of the raw enum.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Model;

namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignBenefitCustomerResponse : ApiPageResult
    {
        public List<BenefitCustomerResponse> CustomerBenefits { get; set; }

    }

    public class BenefitCustomerResponse
    {

        public int Id { get; set; }
        [JsonIgnore]
        public CustomerAttributeTypeEnum CustomerAttributeTypeValue { get; set; }
        /// <summary>
        /// Read-only and rebuilt on every read: Id comes from casting the enum to byte, and
        /// Description from its name.
        /// </summary>
        public EnumTypeResponse CustomerAttributeType
        {
            get
            {
                return new EnumTypeResponse { Id = (byte)CustomerAttributeTypeValue, Description = CustomerAttributeTypeValue.ToString() };
            }
        }
        public decimal DiscountPercentLimit { get; set; }
        public decimal DiscountParity { get; set; }

    }
}
