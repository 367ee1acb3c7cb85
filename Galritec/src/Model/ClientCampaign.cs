/*
 * Holds one campaign record as plain settable properties that Json.NET reads and writes, plus
 * nested lists of ClientCampaignBenefitLoyalty, ClientCampaignBenefitDiscount and other related
 * record types. Every member carries the same JsonProperty setting, so on serialization Json.NET
 * skips any member that is null or equal to its type's default: 0 for numbers, false for Boolean,
 * DateTime.MinValue for DateTime and the zero value for enums. There is no logic, validation or
 * shared state, and callers may set the properties in any order. Because non-nullable members
 * vanish at their defaults, a stored zero or false in one of them reads back the same as an absent
 * member.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Galritec.Model
{

    /// <summary>
    /// Has only the implicit parameterless constructor, so Json.NET creates an instance and sets
    /// each property found in the JSON; properties missing from the JSON keep their CLR defaults of
    /// 0, false or null.
    /// </summary>
    public class ClientCampaign
    {

        /// <summary>
        /// An Id of 0 is left out of the output, so an instance whose Id was never set serializes
        /// with no Id member at all, and reading that JSON back gives Id 0 again.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 Id { get;set; }

        /// <summary>
        /// Being Int32?, this is dropped only when null; a value of 0 is still written, because the
        /// default of a nullable type is null rather than 0. Compare Id above, where 0 disappears.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32? LoyaltyProgramId { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String Name { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String Description { get;set; }

        /// <summary>
        /// An enum member is dropped when it equals default(CampaignTypeEnum), the value whose
        /// underlying number is 0, so that value never appears in output and is also what a reader
        /// gets when the member is missing.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public CampaignTypeEnum CampaignType { get;set; }

        /// <summary>
        /// An unset DateTime holds DateTime.MinValue, which counts as the default and is not
        /// written; StartDate and EndDate below are nullable, so they are dropped only when null
        /// and a MinValue there would be written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime CreationDate { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime? StartDate { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime? EndDate { get;set; }

        /// <summary>
        /// Byte limits the stored value to 0 through 255, and a priority of 0 is omitted like any
        /// other default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Byte PriorityOrder { get;set; }

        /// <summary>
        /// A plain Boolean is written only when true; a reader that finds no Exclusive member must
        /// treat the campaign as false here, since that is what deserialization leaves behind.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean Exclusive { get;set; }

        /// <summary>
        /// Decimal comparison is numeric, so 0m and 0.00m both match the default and are omitted,
        /// while a value such as 1.5 is written; the same holds for MinimumValue below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal MinimumQty { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal MinimumValue { get;set; }

        /// <summary>
        /// Nullable flags like this one have three output states: null is omitted, while both true
        /// and false are written, unlike the plain Boolean Exclusive where false is dropped.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? MinimumValueUseRule { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? MinimumQtyUseRule { get;set; }

        /// <summary>
        /// Each of the three RuleOperatorEnum members follows the enum default rule on its own, so
        /// one operator can be omitted at its zero value while the others are written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public RuleOperatorEnum CustomerRuleOperator { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public RuleOperatorEnum ShoppingCartRuleOperator { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public RuleOperatorEnum PaymentRuleOperator { get;set; }

        /// <summary>
        /// String members are dropped only when null, since null is the default for strings; the
        /// same applies to Name, Description, CommercialDescription and SaleCategoryCode.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String ReceiptText { get;set; }

        /// <summary>
        /// TotalActivationQty and CustomerActivationQty are non-nullable, so a limit of 0 is
        /// omitted and cannot be told apart from a missing member after a round trip.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 TotalActivationQty { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CustomerActivationQty { get;set; }

        /// <summary>
        /// Like LoyaltyProgramId, a DestinationCampaignId of 0 is written, and only null is left
        /// out; DestinationDayLimit below behaves the same way.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32? DestinationCampaignId { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32? DestinationDayLimit { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? DestinationConvertPercent { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime? ChangedDate { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? RequestAuthorization { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? Optional { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? ValidCustomerOnly { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? LoyalCustomerOnly { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ActivationRecurrenceEnum ActivationRecurrence { get;set; }
        
        /// <summary>
        /// The Calculated counts are ordinary settable Int32 values; nothing in this class computes
        /// them from the matching lists, so for example CalculatedBenefitDiscountCount can differ
        /// from CampaignBenefitDiscount.Count. Each is omitted when 0.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedRuleShoppingCartCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedRuleShoppingCartQtySum { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedRulePaymentCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedRulePromocodeCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedRuleCustomerCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedRuleStoreCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedRuleTimeCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedBenefitLoyaltyCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedBenefitDiscountCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedBenefitScaleCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CalculatedBenefitProductCount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? DestinationSameStore { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? HasEmailMarketing { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? NoRule { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? NoBenefit { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? NoSaleDiscountOnly { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? NoReturnSaleOnly { get;set; }

        /// <summary>
        /// As a nullable enum, BenefitBehavior is dropped only when null, so its zero value is
        /// written here, whereas CampaignType drops its zero value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public BenefitBehaviorEnum? BenefitBehavior { get;set; }

        /// <summary>
        /// FirstLogonLocation follows the same nullable-enum rule: null is omitted and every set
        /// value, including the zero one, is written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public FirstLogonLocationEnum? FirstLogonLocation { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? AutoExpireCustomerBenefit { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? ShoppingCartRestrictiveRuleOnly { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String CommercialDescription { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? BenefitOnShoppingCartOnly { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? BenefitUseGrossValue { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String SaleCategoryCode { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? MobileAppOnly { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? RequestMobileToken { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? UseOriginalPrice { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? UseCostPrice { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? MinimumQtyExceptRule { get;set; }

        /// <summary>
        /// Lists are omitted only when null; an empty list is not the default for a reference type
        /// and is written as []. After deserialization a missing list stays null, so code must
        /// check for null before iterating any of these collections.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignBenefitLoyalty> CampaignBenefitLoyalty { get;set; }
        
        /// <summary>
        /// Each element is a separate record with its own CampaignId; nothing in this class forces
        /// that CampaignId to equal this campaign's Id.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignBenefitProduct> CampaignBenefitProduct { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignBenefitDiscount> CampaignBenefitDiscount { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignRuleStore> CampaignRuleStore { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignRuleCustomer> CampaignRuleCustomer { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignRuleShoppingCart> CampaignRuleShoppingCart { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignRulePayment> CampaignRulePayment { get;set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignBenefitScale> CampaignBenefitScale { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignRulePromoCode> CampaignRulePromoCode { get;set; }
        
        /// <summary>
        /// CampaignRuleTime ends the same pattern as the lists above: null is omitted, empty is
        /// written, and its element count is not tied to CalculatedRuleTimeCount.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientCampaignRuleTime> CampaignRuleTime { get;set; }



    }

}
