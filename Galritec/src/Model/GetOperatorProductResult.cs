/*
 * OperatorProductCount is set on its own and is not derived from the list's length.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GetOperatorProductResult : GalritecApiResult
    {
        public int OperatorProductCount { get; set; }
        public List<OperatorProduct> OperatorProductList { get; set; }
    }
}
