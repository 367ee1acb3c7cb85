/*
 * Balance query for one customer document at a store, with ConsideraSaldoPendente and GetCategory
 * flags and a Target.
 */
namespace Galritec.Model.Loyalty
{
    public class GetBalanceRequest
    {
        public string CustomerDocument { get; set; }
        public string StoreCode { get; set; }
        public bool ConsideraSaldoPendente { get; set; }
        public bool GetCategory { get; set; }
        public TargetEnum Target { get; set; }
    }
}
