using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// Retorno da chamada de simular
    /// </summary>
    public class SimulateOmniClusterResult : GalritecApiResult
    {
        /// <summary>
        /// Informações de Frete
        /// </summary>
        public List<SimulateEcommerceLogistics> LogisticsInfo { get; set; }
    }
}
