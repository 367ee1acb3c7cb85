/*
 * Holds one ticket-level sale row from the cloud sales API. The store code and ticket number are
 * trimmed, and the row carries its totals and status flags.
 */
using System;
using System.Collections.Generic;
using Galritec.Cloud.Model.Model.Sale;

namespace Galritec.Integrador.Config.Model
{
    public class SaleAnalyticalApiResult
    {
        #region Property

        private string storeCode;
        /// <summary>
        /// Trims on both set and get, so a null stays null and "  01 " is stored and read as "01".
        /// </summary>
        public string StoreCode
        {
            get
            {
                return storeCode?.Trim();
            }
            set
            {
                storeCode = value?.Trim();
            }
        }
        private string saleNumber;
        /// <summary>
        /// Uses the same trimming as StoreCode, so ticket numbers compare without surrounding
        /// spaces.
        /// </summary>
        public string SaleNumber
        {
            get
            {
                return saleNumber?.Trim();
            }
            set
            {
                saleNumber = value?.Trim();
            }
        }
        public List<Store> Stores { get; set; }
        public DateTime? SaleDate { get; set; }
        public decimal TotalQuantitySale { get; set; }
        public decimal SubTotalSale { get; set; }
        public decimal TotalSale { get; set; }
        public decimal TotalQuantityDevol { get; set; }
        public decimal TotalDevol { get; set; }
        public bool Confirmed { get; set; }
        public bool Pending { get; set; }
        public bool Cancel { get; set; }
        public bool Imported { get; set; }

        #endregion
    }
}
