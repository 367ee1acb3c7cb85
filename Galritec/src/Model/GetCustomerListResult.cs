/*
 * One page of customer records, returned with its Page number and PageSize.
 */
using System.Collections.Generic;
using System.Reflection.Emit;

namespace Galritec.Model
{
    public class GetCustomerListResult : GalritecApiResult
    {
        public List<GetCustomerByDocumentResult> Customer { get; set; }

        public int Page { get; set; }

        public int PageSize { get; set; }
    }
}
