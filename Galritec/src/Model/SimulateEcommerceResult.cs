/*
 * Result of a simulation, holding the priced items, the ConectaItems, the shipping options, the
 * error items and a free-text AdditionalInfo.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SimulateEcommerceResult : GalritecApiResult
    {
        /// <summary>
        /// All four lists start empty, so a new result can be filled and enumerated without null
        /// checks.
        /// </summary>
        public SimulateEcommerceResult()
        {
            Items = new List<SimulateEcommerceItem>();
            ConectaItems = new List<SimulateEcommerceItemConecta>();
            LogisticsInfo = new List<SimulateEcommerceLogistics>();
            ErrorItems = new List<SimulateEcommerceItem>();
        }
        public string AdditionalInfo { get; set; }
        public List<SimulateEcommerceItem> Items { get; set; }
        public List<SimulateEcommerceItemConecta> ConectaItems { get; set; }
        public List<SimulateEcommerceLogistics> LogisticsInfo { get; set; }
        public List<SimulateEcommerceItem> ErrorItems { get; set; }
    }
}
