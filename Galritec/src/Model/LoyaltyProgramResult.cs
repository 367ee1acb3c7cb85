/*
 * Describes a loyalty program: its tenant, name, two day counts, whether credit and redemption are
 * allowed, and the store redemption model.
 */
namespace Galritec.Model
{
    using System;

    public class LoyaltyProgramResult : GalritecApiResult
    {
        public int Id { get; set; }
        public int TenantId { get; set; }
        public string Name { get; set; }
        public int PointLifeDay { get; set; }
        public int PointStartDay { get; set; }
        public Boolean AllowCredit { get; set; }
        public Boolean AllowRedeem { get; set; }
        public StoreRedeemModelEnum StoreRedeemModel { get; set; }
    }
}
