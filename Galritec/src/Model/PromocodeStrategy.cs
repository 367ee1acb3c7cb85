/*
 * Checks and records promo code use in SQL Server through two strategies: one resolves codes via
 * campaign grouping items with usage kept in UseCouponControl, the other via codes stored on
 * CampaignRulePromoCode rows. PromocodeManager pairs one strategy with one connection and forwards
 * its settable properties as arguments. The count methods return the number of matching rows, with
 * 0 meaning none, and every statement runs through SqlHelper with parameters.
 */
namespace Galritec.Model
{
    using System.Data.SqlClient;

    public interface IPromocodeStrategy
    {
        int PromocodeExists(SqlConnection sqlConnection, string promocode, int? campaignId, int? tenantId);

        int PromocodeNotUsed(SqlConnection sqlConnection, string promocode, int? campaignId, int? customerId, int? tenantId);

        void UpdatePromoCode(SqlConnection sqlConnection, int transactionId, int activeCampaignId, string promocode, int? customerId, int? tenantId, int? campaignGroupingItemId);
    }

    /// <summary>
    /// Joins each grouping item to its grouping and to the CampaignRulePromoCode rows that link
    /// that grouping to a campaign.
    /// </summary>
    public class CampaignGroupingItemStrategy : IPromocodeStrategy
    {
        public int PromocodeExists(SqlConnection sqlConnection, string promocode, int? campaignId, int? tenantId)
        {
            // Counts undeleted items whose code matches case-insensitively, because both sides are
            // lowercased, for the campaign and for any tenant that TenantHierarchy lists under
            // TenantId; the NOLOCK hints read without taking shared locks.
            return SqlHelper.ExecuteScalar<int>(sqlConnection,
                @"SELECT COUNT(CGI.Id) FROM CampaignGroupingItem CGI WITH(NOLOCK)
                INNER JOIN CampaignGrouping CG WITH(NOLOCK) ON CGI.CampaignGroupingId = CG.Id 
                INNER JOIN CampaignRulePromoCode CRP WITH(NOLOCK) ON CG.Id = CRP.CampaignGroupingId
                WHERE CG.TenantId IN  (SELECT Id FROM TenantHierarchy WHERE TenantId = @TenantId) 
                AND LOWER(CGI.ItemCode) = LOWER(@Promocode) 
                AND CRP.CampaignId = @CampaignId
                AND CGI.Deleted = 0",
                new SqlParameter("@Promocode", promocode),
                new SqlParameter("@TenantId", tenantId),
                new SqlParameter("@CampaignId", campaignId));
        }

        public int PromocodeNotUsed(SqlConnection sqlConnection, string promocode, int? campaignId, int? customerId, int? tenantId)
        {
            // Adds usage limits: with no MaxUsage, an item passes if it has no UseCouponControl
            // row or its UsedPending is null or 1; with MaxUsage set, it passes while UsageCount,
            // with null read as 0, is below the limit, so MaxUsage 3 passes UsageCount 2 but not
            // 3. Each joined control row counts once.
            return SqlHelper.ExecuteScalar<int>(sqlConnection, @"SELECT COUNT(CGI.Id) FROM CampaignGroupingItem CGI WITH(NOLOCK)
                    INNER JOIN CampaignGrouping CG WITH(NOLOCK) ON CGI.CampaignGroupingId = CG.Id 
                    INNER JOIN CampaignRulePromoCode CRP WITH(NOLOCK) ON CG.Id = CRP.CampaignGroupingId
                        LEFT JOIN UseCouponControl VUC WITH(NOLOCK) ON  CGI.Id = VUC.CampaignGroupingItemId
                    WHERE CG.TenantId IN  (SELECT Id FROM TenantHierarchy WHERE TenantId = @TenantId) 
                    AND LOWER(CGI.ItemCode) = LOWER(@Promocode) 
                    AND CRP.CampaignId = @CampaignId
                    AND CGI.Deleted = 0
                    AND ( (CG.MaxUsage IS NULL AND (VUC.UsedPending IS NULL OR VUC.UsedPending = 1)) OR (CG.MaxUsage IS NOT NULL AND COALESCE(CGI.UsageCount, 0) < CG.MaxUsage))",
                                      new SqlParameter("@Promocode", promocode),
                                      new SqlParameter("@TenantId", tenantId),
                                      new SqlParameter("@CampaignId", campaignId));
        }

        public void UpdatePromoCode(SqlConnection sqlConnection, int transactionId, int activeCampaignId, string promocode, int? customerId, int? tenantId, int? campaignGroupingItemId)
        {
            // Without a grouping item id there is no control-row key, so nothing is written.
            if (!campaignGroupingItemId.HasValue)
                return;
            
            // Upserts by item and customer: a first use inserts the transaction with UsedPending
            // true, while a repeat only replaces UsedTransactionId and leaves UsedPending
            // unchanged; a null customer is sent as DBNull.
            SqlHelper.ExecuteNonQuery(sqlConnection, @"
            IF NOT EXISTS (SELECT 1 FROM UseCouponControl WHERE CampaignGroupingItemId = @CampaignGroupingItemId AND CustomerId = @CustomerId)
            BEGIN
                INSERT INTO UseCouponControl (CampaignGroupingItemId, UsedTransactionId, CustomerId, UsedPending)
                VALUES (@CampaignGroupingItemId, @UsedTransactionId, @CustomerId, @UsedPending)
            END
            ELSE
            BEGIN
                UPDATE UseCouponControl SET UsedTransactionId = @UsedTransactionId WHERE CampaignGroupingItemId = @CampaignGroupingItemId AND CustomerId = @CustomerId
            END",
   new SqlParameter("@CampaignGroupingItemId", campaignGroupingItemId),
   new SqlParameter("@CustomerId", customerId.HasValue ? (object)customerId : System.DBNull.Value),
   new SqlParameter("@UsedTransactionId", transactionId),
   new SqlParameter("@UsedPending", true));
        }
    }

    /// <summary>
    /// Uses codes stored directly on CampaignRulePromoCode rows, each of which is either open to
    /// all customers or tied to one.
    /// </summary>
    public class CampaignRulePromoCodeStrategy : IPromocodeStrategy
    {
        public int PromocodeExists(SqlConnection sqlConnection, string promocode, int? campaignId, int? tenantId)
        {
            // Matches the stored Promocode against the lowercased input; the Campaign join only
            // requires the campaign row to exist.
            return SqlHelper.ExecuteScalar<int>(sqlConnection,
            "SELECT COUNT(A.Id) FROM CampaignRulePromoCode A WITH (NOLOCK) INNER JOIN Campaign B WITH (NOLOCK) ON A.CampaignId = B.Id WHERE A.CampaignId = @CampaignId AND A.Promocode = LOWER(@Promocode) ",
                new SqlParameter("@CampaignId", campaignId),
                new SqlParameter("@Promocode", promocode));
        }

        public int PromocodeNotUsed(SqlConnection sqlConnection, string promocode, int? campaignId, int? customerId, int? tenantId)
        {
            // Passes rows that are open to any customer or tied to this one, where the campaign is
            // not single use, the code has no transaction yet, or its use is pending; a null
            // customer is sent as 0, so in that case only open rows or rows with CustomerId 0
            // match.
            return SqlHelper.ExecuteScalar<int>(sqlConnection,
            "SELECT COUNT(A.Id) FROM CampaignRulePromoCode A WITH (NOLOCK) INNER JOIN Campaign B WITH (NOLOCK) ON A.CampaignId = B.Id WHERE A.CampaignId = @CampaignId AND A.Promocode = LOWER(@Promocode) AND (A.CustomerId IS NULL OR A.CustomerId = @CustomerId) AND (ISNULL(B.PromocodeSingleUse, 0) = 0 OR A.UsedTransactionId IS NULL OR A.UsedPending = 1)",
                new SqlParameter("@CampaignId", campaignId),
                new SqlParameter("@Promocode", promocode),
                new SqlParameter("@CustomerId", customerId ?? 0));
        }

        public void UpdatePromoCode(SqlConnection sqlConnection, int transactionId, int activeCampaignId, string promocode, int? customerId, int? tenantId, int? campaignGroupingItemId)
        {
            // Marks every row that matches the campaign, the code and the customer rule with the
            // transaction and UsedPending = 1.
            SqlHelper.ExecuteNonQuery(sqlConnection,
                "UPDATE CampaignRulePromoCode SET UsedTransactionId = @UsedTransactionId, UsedPending = 1 WHERE CampaignId = @CampaignId AND Promocode = @Promocode AND (CustomerId IS NULL OR CustomerId = @CustomerId)",
                new SqlParameter("@UsedTransactionId", transactionId),
                new SqlParameter("@CampaignId", activeCampaignId),
                new SqlParameter("@Promocode", promocode),
                new SqlParameter("@CustomerId", customerId.HasValue ? (object)customerId : System.DBNull.Value));
        }
    }

    /// <summary>
    /// Holds one strategy and one connection for its lifetime; the properties act as the arguments
    /// for every forwarded call and keep their values between calls.
    /// </summary>
    public class PromocodeManager
    {
        private readonly IPromocodeStrategy _promocodeStrategy;
        /// <summary>
        /// Callers can read the connection but not replace it; the manager itself neither opens nor
        /// disposes it.
        /// </summary>
        public readonly SqlConnection _sqlConnection;

        public string Promocode { get; set; }
        public int? CampaignId { get; set; }
        public int? CustomerId { get; set; }
        public int? TenantId { get; set; }
        public int? TransactionId { get; set; }
        public int? CampaignGroupingItemId { get; set; }

        public PromocodeManager(IPromocodeStrategy promocodeStrategy, SqlConnection sqlConnection)
        {
            _promocodeStrategy = promocodeStrategy;
            _sqlConnection = sqlConnection;
        }

        public int PromocodeExists()
        {
            return _promocodeStrategy.PromocodeExists(_sqlConnection, Promocode, CampaignId, TenantId);
        }

        public int PromocodeNotUsed()
        {
            return _promocodeStrategy.PromocodeNotUsed(_sqlConnection, Promocode, CampaignId, CustomerId, TenantId);
        }

        public void UpdatePromocode()
        {
            // TransactionId and CampaignId must be set first, because .Value on a null throws
            // InvalidOperationException; CampaignId is passed as the strategy's activeCampaignId.
            _promocodeStrategy.UpdatePromoCode(_sqlConnection, TransactionId.Value, CampaignId.Value, Promocode, CustomerId, TenantId, CampaignGroupingItemId);
        }
    }
}
