/*
 * Returns a tenant's company type along with the standard API result fields; null means no type
 * was set.
 */
using Galritec.Model;

namespace Galritec.Cloud.Model
{
    public class TenantCompanyTypeResult : GalritecApiResult
    {
        public CompanyTypeEnum? CompanyType { get; set; }
    }
}
