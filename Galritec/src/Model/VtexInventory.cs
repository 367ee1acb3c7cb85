/*
 * Plain shapes for an inventory item and a delivery location, with lower-case names kept as they
 * stand. The item has quantity, price, a dimension and dock and warehouse ids, and the location
 * has a zip code, a country and an in-store check-in.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class VtexInventoryItem
    {
        public string id { get; set; }
        /// <summary>
        /// Members typed Object accept any value, including null, and no shape is fixed for them.
        /// </summary>
        public Object groupItemId { get; set; }
        public int quantity { get; set; }
        public decimal price { get; set; }
        public Object modal { get; set; }
        public string additionalHandlingTime { get; set; }
        public VtexInventoryDimension dimension { get; set; }
        public List<Object> kitItem { get; set; }
        public bool unlimitedQuantity { get; set; }
        public string dockId { get; set; }
        public string warehouseId { get; set; }
    }

    public class VtexInventoryInStore
    {
        public bool IsCheckedIn { get; set; }
        public Object StoreId { get; set; }
    }

    public class VtexInventoryLocation
    {
        public String zipCode { get; set; }
        public String country { get; set; }
        public Object deliveryPointId { get; set; }
        public Object point { get; set; }
        public VtexInventoryInStore inStore { get; set; }
    }

}
