/*
 * Exposes the base Result and Message under the names Resultado and Mensagem and stores nothing
 * itself, so either name reads and changes the same value.
 */
namespace Galritec.Model
{
    public class ConfirmaOperacaoResult : GalritecApiResult
    {
        public bool Resultado
        {
            get { return this.Result; }
            set { this.Result = value; }
        }

        public string Mensagem
        {
            get { return this.Message; }
            set { this.Message = value; }
        }
    }
}
