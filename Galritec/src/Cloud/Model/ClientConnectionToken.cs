/*
 * Holds the credentials and access token for a remote connection. The username setter strips all
 * whitespace, and assigning an access token copies that token's tenant id into TenantId.
 */
using Galritec.Model;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace Galritec.Cloud.Model
{
    public class ClientConnectionToken : GalritecApiResult
    {
        public ClientConnectionToken()
        {

        }

        public string RemoteUrl{ get; set; }

        private string _remoteUsername;
        public string RemoteUsername {
            get => this._remoteUsername; set {
                // Removes every whitespace character, not just leading and trailing ones, so " a b
                // " becomes "ab"; assigning null throws from Where.
                value = string.Concat(value.Where(c => !char.IsWhiteSpace(c)));
                base.SetProperty<string>(ref this._remoteUsername, value);
            } 
        }
        public string RemotePassword { get; set; }
        
        public string ClientId { get; set; }
        
        
        private int? _tenantId;
        
        public int? TenantId { 
            get => this._tenantId; set {
                
                base.SetProperty<int?>(ref this._tenantId, value);
            } }


        private TokenResult _accessToken;  


        /// <summary>
        /// TenantId is updated before the field, so assigning a null token also clears TenantId.
        /// </summary>
        public TokenResult _AccessToken { get => _accessToken; set{ 

                this.TenantId = value?.TenantId;
                this._accessToken = value;            
            } 
        }
        public int Version { get; set; }
    }
}
