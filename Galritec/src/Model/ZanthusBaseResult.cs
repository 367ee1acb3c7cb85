
/*
 * Response fields matching ZanthusBaseRequest's Url, acao, cpf_cliente and identificador, plus
 * mensagem and resultado, on top of GalritecApiResult.
 */
namespace Galritec.Model
{
    public class ZanthusBaseResult : GalritecApiResult
    {
        public string Url { get; set; }

        public string acao { get; set; }

        public string cpf_cliente { get; set; }

        public string identificador { get; set; }

        public string mensagem { get; set; }

        public string resultado { get; set; }
    }
}
