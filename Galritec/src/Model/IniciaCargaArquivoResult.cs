/*
 * Adds a CargaId, a System.Uri and an Account string to the usual Resultado and Mensagem. The
 * accessors store whatever they are given, including null.
 */
using System;

namespace Galritec.Model
{
    public class IniciaCargaArquivoResult : GalritecApiResult
    {
        private bool _Resultado;
        private string _Mensagem;
        private int _CargaId;
        private Uri _Uri;
        private string _Account;


        public bool Resultado { get => _Resultado; set => _Resultado = value; }
        public string Mensagem { get => _Mensagem; set => _Mensagem = value; }
        public int CargaId { get => _CargaId; set => _CargaId = value; }
        public Uri Uri { get => _Uri; set => _Uri = value; }
        public string Account { get => _Account; set => _Account = value; }
    }
}
