using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class LoyaltyProgramEditorRequest
    {
        /// <summary>
        /// Defaults set here: credit by value, redeem as a discount, cashback voucher target, all
        /// stores, token on redeem, credit and redeem allowed.
        /// </summary>
        public LoyaltyProgramEditorRequest()
        {
            CreditModel = CreditModelEnum.Valor;
            StoreRedeemModel = StoreRedeemModelEnum.Desconto;
            Target = TargetEnum.CashbackVoucher;
            StoreRedeemRule = StoreRedeemRuleEnum.TodasAsLojas;

            RequestTokenOnRedeem = true;
            AllowCredit = true;
            AllowRedeem = true;
            MonetaryBalance = true;
            AllowNegative = true;
            Silent = true;
            DisableCampaignOnRedeem = true;
            // Already false by default; unlisted bools such as DebitOnReturn, Suspended and
            // SmsToken also start false.
            RankingOnly = false;

            // The combo and notification lists start empty; StoresGroup is not created here and
            // stays null until assigned.
            StoreGroupList = new List<ComboModel>();
            StoreList = new List<ComboModel>();

            RuleNotifications = new List<RelationshipRuleNotification>();
        }

        public LoyaltyProgramActionType EditorType { get; set; }
        public int Id { get; set; }
        public int TenantId { get; set; }
        /// <summary>
        /// Nome do programa de fidelidade
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Data inicial do programa
        /// </summary>
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// Data final do programa
        /// </summary>
        public DateTime? EndDate { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Valor mínimo obrigatório em compras para gerar os pontos
        /// </summary>
        public decimal CreditMinimum { get; set; }
        /// <summary>
        /// Valor / Percentual
        /// </summary>
        public CreditModelEnum CreditModel { get; set; }
        /// <summary>
        /// Valor mínimo para portador resgatar pontos
        /// </summary>
        public decimal RedeemMinimum { get; set; }
        /// <summary>
        /// Saldo mínimo entre os créditos e os resgates
        /// </summary>
        public decimal BalanceMinimum { get; set; }
        /// <summary>
        /// Valor equivalente a 1 ponto em valor monetário
        /// </summary>
        public decimal RedeemParity { get; set; }
        /// <summary>
        /// Desconto / Credito Loja
        /// </summary>
        public StoreRedeemModelEnum StoreRedeemModel { get; set; }
        /// <summary>
        /// Tempo de expiração, a contar da data de geração do ponto (Crédito)
        /// </summary>
        public int PointLifeTime { get; set; }
        /// <summary>
        /// Cartão chave / Programa de fidelidade
        /// </summary>
        public TargetEnum Target { get; set; }
        /// <summary>
        /// Indica se deve debitar os pontos quando ocorrer la devolução de uma compra relacionada ao resgate
        /// </summary>
        public bool DebitOnReturn { get; set; }
        public int? StoreGroupId { get; set; }
        public bool RenewOnUsage { get; set; }
        public bool AllowCredit { get; set; }
        public bool AllowRedeem { get; set; }
        public bool RequestTokenOnRedeem { get; set; }
        public bool MonetaryBalance { get; set; }
        public string Pin { get; set; }
        /// <summary>
        /// Nullable: null means no PIN limit was given, which is distinct from zero.
        /// </summary>
        public int? PinLimit { get; set; }
        /// <summary>
        /// Período em Dias para o Portador ser elegível a modificação de sua categoria
        /// </summary>
        public int? CategoryEligiblePeriod { get; set; }
        /// <summary>
        /// A short, so the period cannot exceed 32767 in whatever unit it is counted.
        /// </summary>
        public short? InactivePeriod { get; set; }
        public bool AllowNegative { get; set; }
        public bool Suspended { get; set; }
        public bool Silent { get; set; }
        public CustomerCategoryTypeEnum UpdateCategoryType { get; set; }
        public bool ExpiresNotUsed { get; set; }
        public bool ExpiresRemainingBalance { get; set; }
        public bool DisableCampaignOnRedeem { get; set; }
        public bool RankingOnly { get; set; }
        public decimal RedeemMinimumPercent { get; set; }
        public bool SmsToken { get; set; }
        public bool BlockPointsBeforeOptIn { get; set; }
        /// <summary>
        /// Default false
        /// </summary>
        public bool AutoCategorization { get; set; }
        public byte CustomerType { get; set; }
        public bool DisableCreditInSale { get; set; }
        public decimal CreditPercent { get; set; }
        public int GracePeriodDays { get; set; }
        public decimal CreditMinimumSaleValue { get; set; }
        public decimal RedeemMinimumSaleValue { get; set; }
        public StoreRedeemRuleEnum StoreRedeemRule { get; set; }
        /// <summary>
        /// The setter is internal, so only this assembly can set it; Json.NET skips non-public
        /// setters by default, so a deserialized request leaves it null.
        /// </summary>
        public IList<StoreGroupRequest> StoresGroup { get; internal set; }
        public List<ComboModel> StoreGroupList { get; set; }
        public List<ComboModel> StoreList { get; set; }
        public List<RelationshipRuleNotification> RuleNotifications { get; set; }
    }

    /// <summary>
    /// A notification rule tied to a loyalty program through LoyaltyProgramId.
    /// </summary>
    public class RelationshipRuleNotification
    {
        public int RelationshipRuleId { get; set; }
        public string Name { get; set; }
        public RuleTypeEnum RuleType { get; set; }
        public decimal SaleMinimumValue { get; set; }
        public decimal BalanceMinimumValue { get; set; }
        /// <summary>
        /// A byte, so event days range from 0 to 255.
        /// </summary>
        public byte EventDays { get; set; }
        public string Message { get; set; }
        public int LoyaltyProgramId { get; set; }
        public CommunicationTypeEnum CommunicationType { get; set; }
        /// <summary>
        /// The send time is held as a TimeSpan; this type does not reject values of 24 hours or
        /// more.
        /// </summary>
        public TimeSpan SendTime { get; set; }
        public string Group { get; set; }
        public int PartnerRegisterId { get; set; }
    }
}
