/*
 * Names a campaign by IdCampanha together with an IdConflito, both 0 when unset.
 */
using Galritec.Domain;

namespace Galritec.Model
{
    public class ConsultaCampanhaOpcional
    {
        public int IdCampanha { get; set; }
        public int IdConflito { get; set; }
    }
}
