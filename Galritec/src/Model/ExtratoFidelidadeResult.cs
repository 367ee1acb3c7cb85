/*
 * Returns a list of loyalty transactions, with Resultado and Mensagem linked to the inherited
 * Result and Message. Unlike ExtratoCampanhaResult it has no constructor, so Transacoes stays null
 * until assigned.
 */
namespace Galritec.Model
{
    public class ExtratoFidelidadeResult : GalritecApiResult
    {
        private System.Collections.Generic.List<TransacaoFidelidade> _Transacoes;

        public bool Resultado
        {
            get { return Result; }
            set { Result = value; }
        }

        public string Mensagem
        {
            get { return Message; }
            set { Message = value; }
        }

        public System.Collections.Generic.List<TransacaoFidelidade> Transacoes
        {
            get { return _Transacoes; }
            set { _Transacoes = value; }
        }
    }
}
