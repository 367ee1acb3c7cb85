/*
 * Pairs a due date with a number of points and a value.
 */
using System;

namespace Galritec.Model
{
    public class ConsultaClientePontoVencer
    {
        public DateTime DataVencimento { get; set; }
        public decimal Pontos { get; set; }
        public decimal Valor { get; set; }
    }
}
