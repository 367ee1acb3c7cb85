/*
 * Adds a Status to Resultado and Mensagem, kept as a string rather than a number or an enum, so
 * any text is accepted.
 */
namespace Galritec.Model
{
    public class VerificaCargaResult : GalritecApiResult
    {
        private bool _Resultado;
        private string _Mensagem;
        private string _Status;


        public bool Resultado { get => _Resultado; set => _Resultado = value; }
        public string Mensagem { get => _Mensagem; set => _Mensagem = value; }
        public string Status { get => _Status; set => _Status = value; }
    }
}
