/*
 * Record that links a client app to a load tenant through their ids.
 */
namespace Galritec.Model
{

    public class LoadTenantClientAppResult : GalritecApiResult
    {
        public int Id { get; set; }
        public int ClientAppId { get; set; }
        public int LoadTenantId { get; set; }
    }
}
