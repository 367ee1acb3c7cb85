/*
 * Reports a cancel outcome and starts out as success with an empty message. AddError stores the
 * message and sets Resultado to false before calling the base.
 */
namespace Galritec.Model
{
    public class CancelaOperacaoResult : GalritecApiResult
    {
        public CancelaOperacaoResult()
        {
            this.Resultado = true;
            this.Mensagem = string.Empty;
        }

        public bool Resultado { get; set; }
        public string Mensagem { get; set; }

        public override void AddError(string msg, bool isException = false, bool isResetEmpty = false)
        {
            this.Mensagem = msg;
            this.Resultado = false;
            base.AddError(msg, isException, isResetEmpty);
        }

        /// <summary>
        /// Mensagem is not cleared, so a message from an earlier AddError remains.
        /// </summary>
        public override void AddSucess(string msg)
        {
            this.Resultado = true;
            base.AddSucess(msg);
        }
    }
}
