using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// Estrutura para Listar as Cargas
    /// </summary>
    public class EnumOmniClusterResult : GalritecApiResult
    {
        /// <summary>
        /// Lista de Solicitações
        /// </summary>
        public List<QueryOmniClusterResult> Requests { get; set; }
    }
}
