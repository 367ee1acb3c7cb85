/*
 * Holds a token answer plus user and tenant data. expires_in is an int, while IssuedDateTime and
 * ExpiresDateTime are separate values, and nothing here computes one from the other. Error and
 * Error_description are plain strings that are null when absent.
 */
namespace Galritec.Model
{
    public class TokenResult : GalritecApiResult
    {
        public string Url { get; set; }

        public int UId { get; set; }

        public string access_token { get; set; }

        public string token_type { get; set; }
        
        public int expires_in { get; set; }

        public int TenantId { get; set; }

        public string username { get; set; }

        public string UserEmail { get; set; }

        public System.DateTime IssuedDateTime { get; set; }

        public System.DateTime ExpiresDateTime { get; set; }

        public string Error { get; set; }

        public string Error_description { get; set; }

        public byte? JobType { get; set; }
    }
}
