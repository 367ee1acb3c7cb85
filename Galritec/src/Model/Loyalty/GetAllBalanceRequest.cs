/*
 * Paged query for balances within one loyalty program, with a BalanceOnly flag.
 */
namespace Galritec.Model.Loyalty
{
    public class GetAllBalanceRequest : ApiPageRequest
    {
        public int LoyaltyProgramId { get; set; }

        public bool BalanceOnly { get; set; }

    }
}
