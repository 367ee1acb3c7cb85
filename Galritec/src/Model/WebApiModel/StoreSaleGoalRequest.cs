/*
 * Sales goal request: store and group id lists, a base date range and a second date range, month
 * and year, a Type byte and a Percentage.
 */
using System.Collections.Generic;
using System;

namespace Galritec.Model.WebApiModel
{
    public class StoreSaleGoalRequest
    {
        public List<int> StoreList { get; set; }
        public List<int> GroupList { get; set; }

        public DateTime StartDateBase { get; set; }
        public DateTime EndDateBase { get; set; }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public int Month { get; set; }
        public int Year { get; set; }

        public byte Type { get; set; }

        public decimal Percentage { get; set; }

    }
}
