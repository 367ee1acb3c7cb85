/*
 * Response whose dados node carries saldo_total; both levels inherit the ZanthusBaseResult fields.
 */
namespace Galritec.Model
{
    public class ResgatarSaldoTrocaResult : ZanthusBaseResult
    {
        public ResgateSaldoTrocaDadosResult dados { get; set; }
    }

    public class ResgateSaldoTrocaDadosResult : ZanthusBaseResult
    {
        public decimal saldo_total { get; set; }
    }
}
