/*
 * Result payload with a Resultado flag, a Mensagem text and two int counters, ProdutosIncluidos
 * and ProdutosAlterados. Every accessor reads or writes its private field directly, with no
 * checks.
 */
namespace Galritec.Model
{
    public class CadastraProdutosResult : GalritecApiResult
    {
        private bool _Resultado;
        private string _Mensagem;
        private int _ProdutosIncluidos;
        private int _ProdutosAlterados;


        public bool Resultado { get => _Resultado; set => _Resultado = value; }
        public string Mensagem { get => _Mensagem; set => _Mensagem = value; }
        public int ProdutosIncluidos { get => _ProdutosIncluidos; set => _ProdutosIncluidos = value; }
        public int ProdutosAlterados { get => _ProdutosAlterados; set => _ProdutosAlterados = value; }
    }
}
