/*
 * A customer's Finalidade, with code, description, permission flag and linked-term flag.
 */
using System;

namespace Galritec.Model
{
    public class ClienteFinalidadeDetailResult
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public bool Permitido { get; set; }
        public bool TermoVinculado { get; set; }
        /// <summary>
        /// 1900-01-01 marks the term as not viewed. Every other DataHora, even default(DateTime),
        /// reads as viewed.
        /// </summary>
        public bool TermoVisualizado => DataHora != new DateTime(1900, 1, 1);
        public DateTime DataHora { get; set; }

    }
}
