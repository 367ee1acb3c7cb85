/*
 * Memberless result type; with no access modifier it is internal to its assembly.
 */
namespace Galritec.Model.WebApiModel
{
    class CampaignRuleStoreResult
    {
    }
}
