/*
 * GalritecApiResult carrying the PaymentSplit entries. The list stays null unless it is assigned.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class PaymentSplitResult : GalritecApiResult
    {
        public IList<PaymentSplit> PaymentSplits { get; set; }
    }
}
