/*
 * Lookup keys for a pre-sale; each is nullable, so an unset criterion stays null instead of zero
 * or MinValue.
 */
using System;

namespace Galritec.Model
{
    public class GetPreSaleRequest : Galritec.Model.GalritecApiResult
    {
        public int? PreSaleId { get; set; }
        public string PreSaleNumber { get; set; }
        public int? EmployeeId { get; set; }
        public DateTime? PreSaleDate { get; set; }
        public string CustomerDocument { get; set; }
    }

}
