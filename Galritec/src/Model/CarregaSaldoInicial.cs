/*
 * Pairs a Cpf string with a decimal Saldo, and neither accessor validates its value.
 */
namespace Galritec.Model
{
    public class CarregaSaldoInicial : GalritecApiResult
    {
        private string _Cpf;
        private decimal _Saldo;

        public string Cpf { get => _Cpf; set => _Cpf = value; }
        public decimal Saldo { get => _Saldo; set => _Saldo = value; }
    }
}
