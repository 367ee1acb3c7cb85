using Galritec.Cloud.Model;
using Galritec.Integrador;
using Galritec.ServiceClient;

namespace Galritec.Shared
{
    /// <summary>
    /// Builds the versioned worker of a job (LoyaltyV1, EcommerceV1, StatisticsV1) for one user
    /// and its cloud client.
    /// </summary>
    public class FactoryIntegrator
    {
        private readonly ManagerUserModel _ManagerUser;
        private readonly GalritecServiceClient _Client;

        public FactoryIntegrator(ManagerUserModel managerUser, GalritecServiceClient client)
        {
            this._ManagerUser = managerUser;
            this._Client = client;
        }

        public T CreateNew<T>() where T : SyncBase, new()
        {
            return new T { ManagerUser = this._ManagerUser, Client = this._Client };
        }
    }
}
