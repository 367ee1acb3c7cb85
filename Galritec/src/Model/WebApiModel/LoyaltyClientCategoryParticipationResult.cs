/*
 * Per-category participation reply: a Category name and ClientdQty count.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class LoyaltyClientCategoryParticipationResult : GalritecApiResult
    {
        public string Category { get; set; }
        public int ClientdQty { get; set; }
    }

}
