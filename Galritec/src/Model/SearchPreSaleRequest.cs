/*
 * Pre-sale search filters; PreSaleState takes several nullable byte state codes, while PreSaleId
 * and PreSaleDate are non-nullable.
 */
using System;

namespace Galritec.Model
{
    public class SearchPreSaleRequest : Galritec.Model.GalritecApiResult
    {
        public int PreSaleId { get; set; }
        public string PreSaleNumber { get; set; }
        public string CustomerDocument { get; set; }
        public DateTime PreSaleDate { get; set; }
        public int? SalesmanId { get; set; }
        public byte?[] PreSaleState { get; set; }
        public int UserId { get; set; }
    }

}
