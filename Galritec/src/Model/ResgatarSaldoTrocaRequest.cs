/*
 * Request whose constructor creates dados with acao preset to a fixed action name, plus the
 * PreSaleId it applies to.
 */
namespace Galritec.Model
{
    public class ResgatarSaldoTrocaRequest
    {
        public ResgatarSaldoTrocaRequest()
        {
            dados = new ZanthusBaseRequest();
            dados.acao = "empenharBonusTroca";
        }
        public ZanthusBaseRequest dados { get; set; }
        public int PreSaleId { get; set; }
    }
}
