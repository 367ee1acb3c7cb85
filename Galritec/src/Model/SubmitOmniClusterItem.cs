namespace Galritec.Model
{
    /// <summary>
    /// Estrutura de Item de Venda
    /// </summary>
    public class SubmitOmniClusterItem
    {
        /// <summary>
        /// Sequencia do Item
        /// </summary>
        public byte Sequence { get; set; }

        /// <summary>
        /// Código de Barras do Produto
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Preço do Iten
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Quantidade do Item
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// Código do Vendedor
        /// </summary>
        public string SalesmanCode { get; set; }

        /// <summary>
        /// Informa se o Item é um Produto para Presente
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// Mensagem de Presente
        /// </summary>
        public string GiftMessage { get; set; }

        /// <summary>
        /// Referência ao Código de Barras do Item
        /// </summary>
        public int? BarcodeId { get; set; }

        /// <summary>
        /// Referência ao Vendedor
        /// </summary>
        public int? SalesmanId { get; set; }

        /// <summary>
        /// Dados do Produto
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Indicador de Olmni para Envio Microvix
        /// </summary>
        public bool IsEcommerce { get; set; }
    }
}
