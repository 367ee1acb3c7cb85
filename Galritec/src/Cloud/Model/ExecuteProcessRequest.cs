/*
 * Carries a tenant id and an integration type that identify a process to execute.
 */
using Galritec.Model;

namespace Galritec.Cloud.Model
{
    public class ExecuteProcessRequest
    {
        public int TenantId { get; set; }
        public IntegrationTypeEnum IntegrationType { get; set; }
    }
}
