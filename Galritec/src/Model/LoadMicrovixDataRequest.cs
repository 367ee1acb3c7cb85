using System;

namespace Galritec.Model
{
    /// <summary>
    /// Asks for one load type for one tenant, starting from StartDate.
    /// </summary>
    public class LoadMicrovixDataRequest
    {
        /// <summary>
        /// Id do Tenant.
        /// </summary>
        public int TenantId { get; set; }

        /// <summary>
        /// Tipo de carga a ser executada.
        /// </summary>
        public TenantLoadTypeEnum LoadType { get; set; }

        /// <summary>
        /// Data base para inicio da carga.
        /// </summary>
        public DateTime StartDate { get; set; }
    }
}
