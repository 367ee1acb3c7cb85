/*
 * Holds one loyalty-program transaction for Newtonsoft.Json serialization. It carries point
 * credits and debits, status flags, and an optional ClientSale for the sale and for the return,
 * plus campaign lists. Every property has NullValueHandling.Ignore and
 * DefaultValueHandling.Ignore, so a property is left out of the JSON when it is null or equals its
 * type's default. ClientProgramTransactionRequest wraps this type for sending.
 * ClientProgramTransactionResult echoes its Id and ServerTransactionId names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class ClientProgramTransaction
    {
        /// <summary>
        /// DefaultValueHandling.Ignore compares against the type's default, so an Id of 0 produces
        /// no Id key at all rather than "Id": 0.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Id { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int TenantId { get; set; }
        
        /// <summary>
        /// Nullable, so the default here is null rather than 0: a value of 0 is written, and only
        /// null is dropped.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? LoyaltyProgramTenantId { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int LoyaltyProgramId { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string StoreCode { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? SaleId { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SalesmanCode { get; set; }
        
        /// <summary>
        /// A DateTime that was never set equals default(DateTime), DateTime.MinValue, and is
        /// therefore left out of the JSON. The same holds for ExpirationDate and ValidDate below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime DateTime { get; set; }
        
        /// <summary>
        /// Plain decimal, so zero credit points are not written. A reader of the JSON sees a
        /// missing key, not 0.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal CreditPoints { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal DebitPoints { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string TransactionNumber { get; set; }
        
        /// <summary>
        /// Any enum member whose underlying value is zero equals the enum's default and is omitted.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public TransactionTypeEnum TransactionType { get; set; }
        
        /// <summary>
        /// Non-nullable bool: false is never written, only true. The same holds for Confirmed,
        /// Pending, Cancel and Uploaded.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Expired { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime ExpirationDate { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime ValidDate { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal RedeemedPoints { get; set; }
        
        /// <summary>
        /// Unlike ClientSale.Confirmed, which is bool? and writes false, this flag can only appear
        /// in the JSON as true.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Confirmed { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Pending { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Cancel { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string CustomerDocument { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string OfflineToken { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Uploaded { get; set; }

        /// <summary>
        /// Nullable, so 0 is still written. The same name appears on
        /// ClientProgramTransactionResult.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? ServerTransactionId { get; set; }

        /// <summary>
        /// Both Sale and Return use ClientSale. Either is omitted when null, and when set, the
        /// nested sale follows the same skip rules.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ClientSale Sale { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ClientSale Return { get; set; }
        
        #region Campaign
        /// <summary>
        /// A null list is dropped, but an empty list is neither null nor a default value, so it is
        /// written as [].
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignActivation> CampaignActivation { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignBenefitDiscount> CampaignBenefitDiscount { get; set; }
        #endregion
        
        /// <summary>
        /// bool? defaults to null, so an explicit false is serialized here. Only null is skipped.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool? IsFraud { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? AntiFraudId { get; set; }
    }
}
