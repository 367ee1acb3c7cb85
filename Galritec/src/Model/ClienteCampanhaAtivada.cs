/*
 * Records one campaign applied to a customer: its id and name, when it was applied, the store and
 * operation, and the discount value.
 */
using System;

namespace Galritec.Model
{
    public class ClienteCampanhaAtivada : GalritecApiResult
    {
        public int IdCampanha { get; set; }
        public string Nome { get; set; }
        public DateTime DataHora { get; set; }
        public string Loja { get; set; }
        public string NumeroOperacao { get; set; }

        public decimal ValorDesconto { get; set; }
    }
}
