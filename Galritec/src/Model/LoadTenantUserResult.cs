/*
 * Links a load tenant to a user and client app, with credentials, an access token, a reference
 * date and a company type.
 */
using System;

namespace Galritec.Model
{
    public class LoadTenantUserResult : GalritecApiResult
    {
        public int TenantId { get; set; }
        public int LoadTenantId { get; set; }
        public string GalritecUser { get; set; }
        public string GalritecPass { get; set; }
        public int UserId { get; set; }
        public int ClientAppId { get; set; }
        public TokenResult AccessToken { get; set; }
        public DateTime DateReference { get; set; }
        public CompanyTypeEnum CompanyType { get; set; }
    }
}
