/*
 * Returns a list of TransacaoFidelidade entries together with a result flag and a message.
 */
namespace Galritec.Model
{
    using System;
    using System.Collections.Generic;

    public class ExtractBalanceResult : GalritecApiResult
    {
        private List<TransacaoFidelidade> _Transacoes;

        /// <summary>
        /// Resultado and Mensagem have no storage of their own; they read and write the inherited
        /// Result and Message, so setting either name changes both.
        /// </summary>
        public Boolean Resultado
        {
            get { return Result; }
            set { Result = value; }
        }
        public String Mensagem
        {
            get { return Message; }
            set { Message = value; }
        }
        public List<TransacaoFidelidade> Transacoes
        {
            get
            {
                return _Transacoes;
            }
            set
            {
                _Transacoes = value;
            }
        }
    }
}
