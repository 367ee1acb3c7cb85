/*
 * Wraps a list of AvailableCampaign entries in a GalritecApiResult response.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class AvailableCampaignResult : GalritecApiResult
    {
        public AvailableCampaignResult() : base()
        {
            // Starts the list empty rather than null.
            AvailableCampaigns = new List<AvailableCampaign>();
        }

        public List<AvailableCampaign> AvailableCampaigns { get; set; }
    }
}
