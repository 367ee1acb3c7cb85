using System.Web;
using Galritec;

namespace Galritec.Model
{
    /// <summary>
    /// One item of an online order.
    /// </summary>
    public class EcommerceRequestItemResult : GalritecApiResult
    {
        public int Id { get; set; }
        //Se é um presente para outra pessoa ou não
        public bool IsGift { get; set; }

        //Mensagem que o presente é enviado
        public string GiftMessage { get; set; }
        
        //código da loja que o item será retirado, caso seja retirad de loja
        public int InventoryStoreId { get; set; }
        
        //id do pedido
        public int EcommerceRequestId { get; set; }
        
        //Código do Item a ser vendido
        public string SkuId { get; set; }
        
        //Quantidade de itens que o cliente deseja comprar
        public int Quantity { get; set; }
        
        //Original Galritec: NSU
        public string Seller { get; set; }

        //Preço de Venda da Peça
        public decimal Price { get; set; }

        //Original Galritec: Cod. Secundário
        //Código Barras EAN. Caso o produto seja do tipo configurável o barcode deve conter o barcode do sku pai.
        public string Barcode { get; set; }

        //Cpf do vendedor, caso exista
        public string SalesmanCode { get; set; }

        // Valor de desconto
        public decimal Discount { get; set; }

        //Producao - CancelQuantity indica quantos itens devem ser cancelados
        // do total de itens do pedido.
        public int CancelQuantity { get; set; }
        /// <summary>
        /// Shipping method name and item description.
        /// </summary>
        public string FreightName { get; set; }
        public string Description { get; set; }
    }
}
