/*
 * Describes one registration field of a campaign by its ids, title, a byte data type code, and
 * minimum and maximum lengths as 16-bit integers.
 */
using System;

namespace Galritec.Model
{
    public class CampanhaCampoCadastro : GalritecApiResult
    {
        public int IdCampanha { get; set; }
        public byte IdCampo { get; set; }
        public string Titulo { get; set; }
        public byte TipoDado { get; set; }
        public Int16 TamMinimo { get; set; }
        public Int16 TamMaximo { get; set; }
    }
}
