/*
 * Carries the three fields of an OAuth 2.0 password-grant token request, spelled in lower case as
 * that standard names them.
 */
namespace Galritec.Model
{
    public class TokenRequest
    {
        public string grant_type { get; set; }

        public string username { get; set; }

        public string password { get; set; }
    }
}
