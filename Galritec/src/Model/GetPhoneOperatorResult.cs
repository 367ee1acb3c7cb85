/*
 * PhoneOperatorCount is independent of PhoneOperatorList, and nothing keeps the two in step.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GetPhoneOperatorResult : GalritecApiResult
    {
        public int PhoneOperatorCount { get; set; }
        public List<PhoneOperator> PhoneOperatorList { get; set; }
    }
}
