/*
 * Chart reply whose series are untyped object arrays, and whose SalesFlashChartList nests more
 * results of the same type.
 */
using System.Collections.Generic;
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class SalesFlashChartResult : GalritecApiResult
    {
        public List<object[]> SaleValue { get; set; }
        public List<object[]> AverageTicketValue { get; set; }
        public List<SalesFlashChartResult> SalesFlashChartList { get; set; }
    }
}
