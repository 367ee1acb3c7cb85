/*
 * Wraps a list of ActiveCampaign entries with the inherited result fields; the class never creates
 * the list, so it is null until assigned.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class ActiveCampaignResult : GalritecApiResult
    {
        private List<ActiveCampaign> _ActiveCampaigns;

        public List<ActiveCampaign> ActiveCampaigns
        {
            get { return _ActiveCampaigns; }
            set { _ActiveCampaigns = value; }
        }
    }
}
