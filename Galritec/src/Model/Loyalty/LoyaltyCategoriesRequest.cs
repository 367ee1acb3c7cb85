/*
 * Asks for the loyalty categories available to a store for a given Target.
 */
using Newtonsoft.Json;

namespace Galritec.Model.Loyalty
{
    public class LoyaltyCategoriesRequest
    {
        public string StoreCode { get; set; }
        public TargetEnum Target { get; set; }
    }
}
