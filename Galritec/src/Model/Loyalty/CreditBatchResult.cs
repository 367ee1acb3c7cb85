/*
 * Batch credit reply adding a RequestId and warning texts to the base result.
 */
using System.Collections.Generic;

namespace Galritec.Model.Loyalty
{
    public class CreditBatchResult : GalritecApiResult
    {
        public int RequestId { get; set; }
        public IList<string> Warnings { get; set; }
    }
}
