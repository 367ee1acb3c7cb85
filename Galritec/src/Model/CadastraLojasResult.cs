/*
 * Result payload with a boolean Resultado, a Mensagem text and two int counters, LojasIncluidas
 * and LojasAlteradas. Each property reads and writes its private backing field directly, with no
 * validation.
 */
namespace Galritec.Model
{
    public class CadastraLojasResult : GalritecApiResult
    {
        private bool _Resultado;
        private string _Mensagem;
        private int _LojasIncluidas;
        private int _LojasAlteradas;


        public bool Resultado { get => _Resultado; set => _Resultado = value; }
        public string Mensagem { get => _Mensagem; set => _Mensagem = value; }
        public int LojasIncluidas { get => _LojasIncluidas; set => _LojasIncluidas = value; }
        public int LojasAlteradas { get => _LojasAlteradas; set => _LojasAlteradas = value; }
    }
}
