/*
 * Summary request base with TenantId and string StartDate and EndDate, so date format is up to the
 * parser; SaleSummaryRequest adds View.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class ConectaSummaryRequest
    {
        public int TenantId { get; set; }
        public string EndDate { get; set; }
        public string StartDate { get; set; }
    }

    public class SaleSummaryRequest : ConectaSummaryRequest
    {
        public string View { get; set; }
    }
}
