namespace Galritec.Model
{
    /// <summary>
    /// Resultado de criação do benefício.
    /// </summary>
    public class LoyaltyBenefitResult
    {
        /// <summary>
        /// Identificador do benefício.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Valor atual do benefício.
        /// </summary>
        public decimal Valor { get; set; }

        /// <summary>
        /// Valor disponível para resgate financeiro na loja indicada.
        /// </summary>
        public decimal ValorDisponivelResgate { get; set; }

        /// <summary>
        /// Quantidade de pontos a expirar no período de carência.
        /// </summary>
        public decimal ValorAExpirar { get; set; }
    }
}
