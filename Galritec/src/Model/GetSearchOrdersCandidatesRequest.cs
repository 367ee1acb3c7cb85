/*
 * Search filter for order candidates by creation date, status and basket total.
 */
using System;

namespace Galritec.Model
{
    public class GetSearchOrdersCandidatesRequest
    {
        public DateTime CreatedDate { get; set; }

        public string Status { get; set; }

        public decimal BasketTotal { get; set; }
    }
}
