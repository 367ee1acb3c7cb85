/*
 * Result payload with a Resultado flag, a Mensagem text and two int counters, SaldosIncluidos and
 * SaldosAlterados. The properties are thin wrappers over private fields and accept any value.
 */
namespace Galritec.Model
{
    public class CarregaSaldoInicialResult : GalritecApiResult
    {
        private bool _Resultado;
        private string _Mensagem;
        private int _SaldosIncluidos;
        private int _SaldosAlterados;


        public bool Resultado { get => _Resultado; set => _Resultado = value; }
        public string Mensagem { get => _Mensagem; set => _Mensagem = value; }
        public int SaldosIncluidos { get => _SaldosIncluidos; set => _SaldosIncluidos = value; }
        public int SaldosAlterados { get => _SaldosAlterados; set => _SaldosAlterados = value; }
    }
}
