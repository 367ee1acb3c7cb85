/*
 * Request holding a document, the birth day and birth month as separate integers, a PIN, an email
 * and a long device timestamp. None of these values is checked.
 */
namespace Galritec.Model
{
    public class ResetCustomerLoginRequest
    {
        public string CustomerDocument { get; set; }
        public int BirthDay { get; set; }
        public int BirthMonth { get; set; }
        public string Pin { get; set; }
        public string Email { get; set; }
        public long DeviceTimestamp { get; set; }

    }
}
