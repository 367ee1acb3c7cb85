/*
 * Describes a cashback voucher by its id, decimal amount and expiration date, with no logic.
 */
namespace Galritec.Model
{
    using System;

    public class ConsultaClienteCashbackVoucher
    {
        public int Id { get; set; }
        public decimal Valor { get; set; }
        public DateTime DataExpiracao { get; set; }


    }
}
