namespace Galritec.Model
{
    //Objeto criado para que receba as informações de cadastro do cliente do TenantId/Site
    // o TenantId/SourceSiteName (ID e o Site de origem)
    // o TenantId/DestinationSiteName (ID e o Site de destino)
    // o CustomerId (Id do cliente que sera sincronizado com TenantId/SourceSiteName e TenantId/DestinationSiteName)
    public class SyncEcommerceCustomer
    {
        /// <summary>
        /// TenantId applies to both site names.
        /// </summary>
        public int TenantId { get; set; }

        public string SourceSiteName { get; set; }

        public string DestinationSiteName { get; set; }

        public string CustomerId { get; set; }
    }
}
