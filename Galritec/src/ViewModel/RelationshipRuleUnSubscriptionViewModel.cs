/*
 * Holds a code plus two flags, Invalid and UnSubscribed.
 */
namespace Galritec.ViewModel 
{
    public class RelationshipRuleUnSubscriptionViewModel
    {
        public string Code { get; set; }
        public bool Invalid { get; set; }
        public bool UnSubscribed { get; set; }
    }
}
