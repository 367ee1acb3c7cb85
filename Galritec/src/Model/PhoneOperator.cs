/*
 * Code and OperatorName of one entry listed by GetPhoneOperatorResult.
 */
namespace Galritec.Model
{
    public class PhoneOperator : GalritecApiResult
    {
        public string Code { get; set; }
        public string OperatorName { get; set; }
    }
}
