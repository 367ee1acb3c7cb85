using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// One barcode and quantity to simulate. Quantity is an int with no range check in this type,
    /// so zero or negative values pass through; the request's Items list stays null unless the
    /// caller sets it.
    /// </summary>
    public class SimulateOmniClusterItem
    {
        /// <summary>
        /// Código de Barras do Item
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Quantidade do item
        /// </summary>
        public int Quantity { get; set; }
    }

    /// <summary>
    /// Dados de Simulação de Frete
    /// </summary>
    public class SimulateOmniClusterRequest
    {
        /// <summary>
        /// Código da Loja
        /// </summary>
        public string StoreCode { get; set; }

        /// <summary>
        /// Código da Loja de Estoque Origem
        /// </summary>
        public string InventoryStoreCode { set; get; }

        /// <summary>
        /// CPF do Cliente
        /// </summary>
        public string CustomerDocument { get; set; }

        /// <summary>
        /// CEP de Destino
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Identificador do Estoque OmniCluster
        /// </summary>
        public int OmniClusterId { get; set; }

        /// <summary>
        /// Itens para Simular
        /// </summary>
        public List<SimulateOmniClusterItem> Items { get; set; }
    }
}
