/*
 * Query input for one product line at a store and time; its product, reference, SKU, quantity and
 * unit price fields reappear on ConsultaRemarcacaoResult.
 */
namespace Galritec.Model
{
    using System;

    public class ConsultaRemarcacao
    {
        public string CodigoLoja { get; set; }
        public DateTime DataHora { get; set; }
        public string CodigoProduto { get; set; }
        public string CodigoReferencia { get; set; }
        public string CodigoSku { get; set; }
        public int Quantidade { get; set; }
        public decimal PrecoUnitario { get; set; }
    }
}
