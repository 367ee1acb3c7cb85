namespace Galritec.Model
{
    /// <summary>
    /// Limites Detalhados
    /// </summary>
    public class CampaignAssociationLimitResult
    {
        /// <summary>
        /// Id do limite
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Quantidade de ativações por clientes
        /// </summary>
        public int CustomerActivationQty { get; set; }
        /// <summary>
        /// How often the per-customer activation count resets.
        /// </summary>
        public ActivationRecurrenceEnum ActivationRecurrence { get; set; }
        /// <summary>
        /// Id da campanha associada ao limite
        /// </summary>
        public int CampaignId { get; set; }
    }

    /// <summary>
    /// Conflitos Detalhados
    /// </summary>
    public class CampaignAssociationConflictResult
    {
        /// <summary>
        /// Id do conflito
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Ação de conflito
        /// </summary>
        public ConflictBehaviorEnum ConflictBehavior { get; set; }
        /// <summary>
        /// Id da campanha associada ao conflito
        /// </summary>
        public int CampaignId { get; set; }
        /// <summary>
        /// Desconto da Campanha para Físico
        /// </summary>
        public decimal DiscountValue { get; set; }
    }
}
