namespace Galritec.Model
{

    /// <summary>
    /// Classe de produtos adicionados no cupom.
    /// </summary>
    public class ProductRedeemResult
    {
        /// <summary>
        /// Identificador do produto.
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Mercadoria do produto.
        /// </summary>
        public string Sku { get; set; }

        /// <summary>
        /// Pontos do produto.
        /// </summary>
        public decimal Points { get; set; }

        /// <summary>
        /// Strings start empty and points start at zero, so a product built with no input has no
        /// null code or SKU.
        /// </summary>
        public ProductRedeemResult()
        {
            ProductCode = string.Empty;
            Sku = string.Empty;
            Points = decimal.Zero;
        }
    }
}
