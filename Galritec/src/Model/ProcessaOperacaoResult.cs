/*
 * Returns the outcome of a sale operation. Resultado and Mensagem are second names for the
 * inherited Result and Message. The other members report points and values credited and debited,
 * redemption limits, a receipt text and ids. PercentualLimiteResgate and PreSaleId are nullable,
 * so their absence stays distinct from 0; the other numbers default to 0.
 */
namespace Galritec.Model
{
    public class ProcessaOperacaoResult : GalritecApiResult
    {
        private string _Nsu;
        private string _MensagemCampanha;
        private string _Recibo;

        public bool Resultado
        {
            get { return Result; }
            set { Result = value; }
        }

        public string Mensagem
        {
            get { return Message; }
            set { Message = value; }
        }

        public string Nsu
        {
            get { return _Nsu; }
            set { _Nsu = value; }
        }

        public decimal PontosCreditados { get; set; }

        public decimal ValorCreditado { get; set; }

        public decimal PontosDebitados { get; set; }

        public decimal ValorDebitado { get; set; }

        public decimal ValorLimiteResgate { get; set; }

        public decimal? PercentualLimiteResgate { get; set; }

        public string MensagemCampanha
        {
            get { return _MensagemCampanha; }
            set { _MensagemCampanha = value; }
        }

        public string Recibo
        {
            get { return _Recibo; }
            set { _Recibo = value; }
        }

        public int IdTransacao { get; set; }

        public int? PreSaleId { get; set; }

        public decimal ValorMinimoVendaCredito { get; set; }
        
        public decimal ValorMinimoVendaResgate { get; set; }
    }
}
