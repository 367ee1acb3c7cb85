/*
 * Describes stock for one product variation pair, with ids and labels for both variations, a sort
 * order and an inventory quantity.
 */
using System.Collections.ObjectModel;

namespace Galritec.Cloud.Model
{
    public class VariationsProductStock
    {

        public int Id { get; set; }

        public int ProductId { get; set; }
      
        public string Code { get; set; }
        
        public string Description { get; set; }

        public int Variation1Id { get; set; }
      
        public int Variation2Id { get; set; }

        public string Variation1 { get; set; }
        
        public string Variation2 { get; set; }

        /// <summary>
        /// A byte, so the order is limited to 0 through 255.
        /// </summary>
        public byte Order { get; set; }
       
        public decimal Inventory { get; set; }

        public ObservableCollection<System.Tuple<string, int, decimal>> VariationInventory2 { get; set; }

    }
}
