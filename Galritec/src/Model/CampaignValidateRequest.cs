/*
 * Plain request naming a campaign to validate, with tenant, API name, transaction number and User
 * and Pass credentials.
 */
using Galritec;

namespace Galritec.Model
{
    public class CampaignValidateRequest
    {
        public string TransactionNumber { get; set; }

        public string ApiName { get; set; }

        public int TenantId { get; set; }

        public int CampaignId { get; set; }

        public string User { get; set; }

        public string Pass { get; set; }
    }
}
