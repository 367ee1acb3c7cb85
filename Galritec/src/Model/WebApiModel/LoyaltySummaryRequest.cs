/*
 * Loyalty summary request reusing ConectaSummaryRequest's TenantId and string date range
 * unchanged.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class LoyaltySummaryRequest : ConectaSummaryRequest
    {
    }
}
