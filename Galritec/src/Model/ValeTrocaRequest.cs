/*
 * Request wrapper whose dados node holds acao and cpf_cliente.
 */
namespace Galritec.Model
{
    public class ValeTrocaRequest
    {
        public ValeTrocaRequestDados dados { get; set; }
    }

    public class ValeTrocaRequestDados
    {
        public ValeTrocaRequestDados()
        {
            // Every new instance gets acao "buscarBonusTroca"; callers may overwrite it.
            this.acao = "buscarBonusTroca";
        }

        public string acao { get; set; }
        
        public string cpf_cliente { get; set; }
    }
}
