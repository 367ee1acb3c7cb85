/*
 * Category participation request adding a LoyaltyProgramId to ConectaRequest.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class LoyaltyclientCategoryParticipationRequest : ConectaRequest
    {
        public int LoyaltyProgramId { get; set; }

    }
}
