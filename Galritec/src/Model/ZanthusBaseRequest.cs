/*
 * Common request fields Url, cpf_cliente, acao, decimal valor_compra and identificador; the empty
 * constructor leaves every field at its default.
 */
namespace Galritec.Model
{
    public class ZanthusBaseRequest
    {
        public string Url { get; set; }

        public string cpf_cliente { get; set; }

        public string acao { get; set; }

        public decimal valor_compra { get; set; }

        public string identificador { get; set; }

        public ZanthusBaseRequest()
        {

        }
    }
}
