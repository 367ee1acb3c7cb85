/*
 * Returns a result flag, a message and a list of ConsultaClientePontoVencer entries; the list
 * stays null until it is assigned.
 */
namespace Galritec.Model
{
    using System;
    using System.Collections.Generic;

    public class ConsultaPontosVencerResult : GalritecApiResult
    {
        public Boolean Resultado { get; set; }
        public String Mensagem { get; set; }        
        public List<ConsultaClientePontoVencer> PontosVencer { get; set; }
    }
}
