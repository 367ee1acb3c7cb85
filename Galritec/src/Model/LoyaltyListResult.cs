/*
 * Returns loyalty programs as id and name pairs; LoyaltyList is not initialised, so it stays null
 * until it is assigned.
 */
namespace Galritec.Model
{
    using System.Collections.Generic;

    public class LoyaltyListResult : GalritecApiResult
    {
        public List<LoyaltyItemResult> LoyaltyList { get; set; }
    }

    public class LoyaltyItemResult
    {
        public int Id { get; set; }
        public string LoyaltyName { get; set; }
    }
}
