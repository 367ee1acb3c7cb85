/*
 * Holds only a Resultado flag and a Mensagem text, stored in private fields with plain accessors.
 */
namespace Galritec.Model
{
    public class FinalizaCargaArquivoResult : GalritecApiResult
    {
        private bool _Resultado;
        private string _Mensagem;

        public bool Resultado { get => _Resultado; set => _Resultado = value; }
        public string Mensagem { get => _Mensagem; set => _Mensagem = value; }

    }
}
