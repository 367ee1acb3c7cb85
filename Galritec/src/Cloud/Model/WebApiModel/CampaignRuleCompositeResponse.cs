/*
 * Returns one page of campaign rules as a list of RuleBaseResponse items.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Model;

namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignRuleCompositeResponse : ApiPageResult
    {
        public List<RuleBaseResponse> Rules { get; set; }
    }
}
