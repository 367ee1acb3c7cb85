/*
 * Store ranking list reply whose constructor creates an empty StoreRanking list, so it is never
 * null unless replaced.
 */
using System.Collections.Generic;
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{

    public class StoreRankingListResult : GalritecApiResult
    {
        public StoreRankingListResult()
        {
            this.StoreRanking = new List<StoreRankingResult>();
        }
        public List<StoreRankingResult> StoreRanking { get; set; }
    }
}
