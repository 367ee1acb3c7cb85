/*
 * Identifies a sale by type, store, number and date, and lists its items, each paired with a
 * salesman code.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class ModifySaleRequest
    {
        public byte SaleType { get; set; }
        public string StoreCode { get; set; }
        public string SaleNumber { get; set; }
        public DateTime SaleDate { get; set; }
        /// <summary>
        /// Items accepts any sequence and is not initialised, so it is null until it is set.
        /// </summary>
        public IEnumerable<ModifySaleItem> Items { get; set; }
    }

    public class ModifySaleItem
    {
        public string Item { get; set; }
        public string SalesmanCode { get; set; }
    }
}
