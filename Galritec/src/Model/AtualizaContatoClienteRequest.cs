/*
 * Request carrying a customer's document, store code and new phone and network contacts. It
 * derives from GalritecApiResult, so it also carries that type's members.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class AtualizaContatoClienteRequest : GalritecApiResult
    {
        /// <summary>
        /// Both collections start as empty lists, so a request that is built here and never filled
        /// enumerates as empty rather than null. A later setter can still assign null.
        /// </summary>
        public AtualizaContatoClienteRequest()
        {
            
            Telefones = new List<ClienteTelefone>();
            Redes = new List<ClienteRede>();
        }

        private string _Documento;
        public string Documento
        {
            get => _Documento;
            set => _Documento = value;
        }

        private string _CodigoLoja;
        public string CodigoLoja
        {
            get => _CodigoLoja;
            set => _CodigoLoja = value;
        }

        private IEnumerable<ClienteTelefone> _Telefones;
        public IEnumerable<ClienteTelefone> Telefones
        {
            get => _Telefones;
            set => _Telefones = value;
        }

        private IEnumerable<ClienteRede> _Redes;
        public IEnumerable<ClienteRede> Redes
        {
            get => _Redes;
            set => _Redes = value;
        }
    }
}
