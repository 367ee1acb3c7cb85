using System.Linq;

namespace Galritec.Model
{
    /// <summary>
    /// Discount applied to one sale or return item.
    /// </summary>
    public class CampanhaDescontoItem : GalritecApiResult
    {
        public string Item { get; set; }
        public decimal ValorUnitario { get; set; }
        public decimal ValorDescontoItem { get; set; }
        /// <summary>
        /// Nullable, so a missing priced value stays null instead of zero.
        /// </summary>
        public decimal? ValorPrecificado { get; set; }
        public string EanSku { get; set; }
        public string CodigoProduto { get; set; }
        public string CodigoSku { get; set; }
        public decimal Qtde { get; set; }

        public decimal ValorOriginal { get; set; }

        public decimal DescontoOriginal { get; set; }
        public decimal ValorTotalDescontoItem { get; set; }
        public string CodigoReferencia { get; set; }
        public string Promocode { get; set; }

        /// <summary>
        /// Internal a client (actually it exists in Campaign model but is not passed to client to gain performance and save processing of queries)
        ///It acts as an association control between the item that benefited from the campaign and DescontoItem(CampanhaDescontoItem)
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int GroupingId { get; set; }

        /// <summary>
        /// Informado apenas quando ocorreu uma Remarcacao de Preco
        /// </summary>
        public decimal? ValorPrecificadoNaCampanha { get; set; }
    }
}
