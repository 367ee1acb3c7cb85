
/*
 * Response with resultado text and a dados node holding cpf, historico text and a decimal
 * saldo_total.
 */
namespace Galritec.Model
{
    public class ValeTrocaResult : GalritecApiResult
    {
        public ValeTrocaResultDados dados { get; set; }

        public string resultado { get; set; }
    }

    public class ValeTrocaResultDados
    {
        public string cpf { get; set; }

        public string historico { get; set; }

        public decimal saldo_total { get; set; }
    }
}
