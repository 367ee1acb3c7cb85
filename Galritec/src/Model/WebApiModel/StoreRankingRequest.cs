/*
 * Ranking request adding an Operation and a Top count to the summary base.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class StoreRankingRequest : ConectaSummaryRequest
    {
        public string Operation { get; set; }
        public int Top { get; set; }
    }
}
