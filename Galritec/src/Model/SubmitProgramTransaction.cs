/*
 * Plain data shape for one loyalty-program transaction: tenant, program, store, optional sale,
 * salesman, points credited, debited and redeemed, validity and expiry dates, status flags and the
 * customer document. It has no constructor, so Sale, CampaignActivation and
 * CampaignBenefitDiscount start null, and each list must be created before items are added to it.
 * The nested lists carry SubmitCampaignActivation and SubmitCampaignBenefitDiscount records for
 * the same transaction.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SubmitProgramTransaction
    {
        #region Attributes
        public int Id { get; set; }
        public int TenantId { get; set; }

        public int LoyaltyProgramId { get; set; }

        public string StoreCode { get; set; }
        /// <summary>
        /// SaleId is nullable, so a transaction with no linked sale keeps null here, separate from
        /// the Sale object below.
        /// </summary>
        public int? SaleId { get; set; }

        public string SalesmanCode { get; set; }
        public DateTime DateTime { get; set; }
        public decimal CreditPoints { get; set; }
        public decimal DebitPoints { get; set; }
        public string TransactionNumber { get; set; }

        public TransactionTypeEnum TransactionType { get; set; }
        public bool Expired { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DateTime ValidDate { get; set; }
        public decimal RedeemedPoints { get; set; }
        public bool Confirmed { get; set; }
        public bool Pending { get; set; }
        public bool Cancel { get; set; }
        public string CustomerDocument { get; set; }
        public string OfflineToken { get; set; }
        public bool Uploaded { get; set; }
        /// <summary>
        /// Nullable, so a transaction with no value here is kept apart from one holding zero.
        /// </summary>
        public int? ServerTransactionId { get; set; }

        public SubmitSale Sale { get; set; }
        public List<SubmitCampaignActivation> CampaignActivation { get; set; }
        public List<SubmitCampaignBenefitDiscount> CampaignBenefitDiscount { get; set; }
        #endregion Attributes
    }
}
