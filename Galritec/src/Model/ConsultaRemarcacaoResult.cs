/*
 * Returns one product line with a total discount and a list of campaigns, each of which carries a
 * fixed discount value and a percentage discount.
 */
namespace Galritec.Model
{
    using System.Collections.Generic;

    public class ConsultaRemarcacaoResult : GalritecApiResult
    {
        public ConsultaRemarcacaoResult()
        {
            // Campaigns starts as an empty list, so it is non-null unless a caller assigns null.
            Campanhas = new List<ConsultaRemarcacaoCampanha>();
        }

        public string CodigoSku { get; set; }
        public string CodigoProduto { get; set; }
        public string CodigoReferencia { get; set; }
        public decimal PrecoUnitario { get; set; }
        public int Quantidade { get; set; }
        /// <summary>
        /// Computed on every read and never stored: Quantidade 3 at PrecoUnitario 19.90 gives
        /// 59.70, and TotalDesconto is not subtracted.
        /// </summary>
        public decimal PrecoTotal => (decimal)Quantidade * PrecoUnitario;
        /// <summary>
        /// Set independently; nothing here sums it from the campaigns' ValorDesconto.
        /// </summary>
        public decimal TotalDesconto { get; set; }
        public List<ConsultaRemarcacaoCampanha> Campanhas { get; set; }
    }

    public class ConsultaRemarcacaoCampanha
    {
        public int Id { get; set; }

        public int TenantId { get; set; }

        public string NomeCampanha { get; set; }

        public string DescricaoCampanha { get; set; }

        public string DescricaoComercial { get; set; }

        public decimal ValorDesconto { get; set; }

        public decimal PercentualDesconto { get; set; }
    }
}
