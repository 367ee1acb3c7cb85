/*
 * Exchange request types: an item row with code, unit price and quantity, and a wrapper holding a
 * ZanthusBaseRequest payload.
 */
namespace Galritec.Model
{
    public class ConfirmaTrocaItemRequest
    {
        public string cod_mercadoria { get; set; }
        public decimal preco_unitario { get; set; }
        public decimal qtd { get; set; }
    }
    public class ConfirmaTrocaRequest
    {
        public ConfirmaTrocaRequest()
        {
            // Created here so dados is never null after construction; acao starts as an empty
            // string.
            dados = new ZanthusBaseRequest() {  acao = ""};

        }
        public ZanthusBaseRequest dados { get; set; }
    }
}
