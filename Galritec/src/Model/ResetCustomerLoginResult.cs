/*
 * API result that adds one string, ResetInfo, to the base result.
 */
namespace Galritec.Model
{
    public class ResetCustomerLoginResult : GalritecApiResult
    {
        
        public string ResetInfo { get; set; }

    }
}
