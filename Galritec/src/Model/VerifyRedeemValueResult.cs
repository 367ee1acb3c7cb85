namespace Galritec.Model
{

    /// <summary>
    /// Resultado da validação do token, com as informações para a confimarção do resgate em valor monetário.
    /// </summary>
    public class VerifyRedeemValueResult : VerifyRedeemTokenResult
    {
        /// <summary>
        /// Benefício de Cashback gerado.
        /// </summary>
        public LoyaltyBenefitResult BeneficioCashback { get; set; }
    }
}
