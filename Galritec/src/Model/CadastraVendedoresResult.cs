/*
 * Result payload with a Resultado flag, a Mensagem text and two int counters, VendedoresIncluidos
 * and VendedoresAlterados. The properties only wrap their private fields and accept any value,
 * negative counts included.
 */
namespace Galritec.Model
{
    public class CadastraVendedoresResult : GalritecApiResult
    {
        private bool _Resultado;
        private string _Mensagem;
        private int _VendedoresIncluidos;
        private int _VendedoresAlterados;


        public bool Resultado { get => _Resultado; set => _Resultado = value; }
        public string Mensagem { get => _Mensagem; set => _Mensagem = value; }
        public int VendedoresIncluidos { get => _VendedoresIncluidos; set => _VendedoresIncluidos = value; }
        public int VendedoresAlterados { get => _VendedoresAlterados; set => _VendedoresAlterados = value; }
    }
}
