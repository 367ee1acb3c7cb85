/*
 * Request type that declares no members, so it carries no data.
 */
namespace Galritec.Model.WebApiModel
{
    public class CampaignRuleStoreRequest
    {
    }
}
