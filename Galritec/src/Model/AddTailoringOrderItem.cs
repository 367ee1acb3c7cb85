/*
 * Item line of a tailoring order, carried in the Items list of AddTailoringOrderRequest, with a
 * short ItemNumber and a decimal Price.
 */
using System;

namespace Galritec.Model
{
    public class AddTailoringOrderItem : GalritecApiResult
    {
        public short ItemNumber { get; set; }
        public int ServiceId { get; set; }
        public Int32 AreaId { get; set; }
        public string ProductCode { get; set; }
        public decimal Price { get; set; }
        public string Comments { get; set; }
    }
}
