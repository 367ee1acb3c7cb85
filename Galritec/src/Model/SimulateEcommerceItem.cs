/*
 * One item in a simulation, used both in SimulateEcommerceRequest and in SimulateEcommerceResult.
 * It holds ids and barcode, an integer quantity, seller, salesman and price list, price and
 * discount, a delivery estimate, and optional offerings.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SimulateEcommerceItem
    {
        public string Id { get; set; }
        public string Barcode { get; set; }
        public int Quantity { get; set; }
        public string Seller { get; set; }
        public string SalesmanCode { get; set; }
        public string PriceListId { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public string SkuId { get; set; }
        public int EstimatedDays { get; set; }
        public DateTime EstimatedDate { get; set; }
        public bool WarehouseDelivery { get; set; }

        /// <summary>
        /// Not initialized here, so it stays null until assigned.
        /// </summary>
        public List<SimulateEcommerceItemOffering> Offering { get; set; }


    }
}
