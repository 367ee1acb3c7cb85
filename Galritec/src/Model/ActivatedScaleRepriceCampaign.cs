namespace Galritec.Model
{
    /// <summary>
    /// Scale discount applied to one product by a campaign.
    /// </summary>
    public class ActivatedScaleRepriceCampaign
    {
        /// <summary>
        /// Campanha desconto em escala
        /// </summary>
        public int CampaingId { get; set; }

        /// <summary>
        /// id do produto erp
        /// </summary>
        public int? ProductId { get; set; }

        /// <summary>
        /// Códido do produto
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Código de Referência do produto
        /// </summary>
        public string ReferenceCode { get; set; }

        /// <summary>
        /// Sku do Produto
        /// </summary>
        public string ProductSku { get; set; }

        /// <summary>
        /// Códido NCM
        /// </summary>
        public string ProductNcm { get; set; }

        /// <summary>
        /// Valor de Desconto
        /// </summary>
        public decimal TotalDiscount { get; set; }

    }
}
