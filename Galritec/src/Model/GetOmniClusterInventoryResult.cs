using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// Estrutura de Inventário do estoque
    /// </summary>
    public class OmniClusterInventory
    {
        /// <summary>
        /// Código de Barras do Item em Estoque
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Quantidade de Itens no Estoque
        /// </summary>
        public int Inventory { get; set; }
    }

    /// <summary>
    /// Estrutura de Resposta de Inventário
    /// </summary>
    public class GetOmniClusterInventoryResult : GalritecApiResult
    {
        /// <summary>
        /// Identificador do estoque
        /// </summary>
        public int OmniClusterId { set; get; }

        /// <summary>
        /// Código da Loja de consulta estoque
        /// </summary>
        public string InventoryStoreCode { set; get; }

        /// <summary>
        /// Tipo da busca de estoque
        /// </summary>
        public OmniClusterTypeEnum OmniClusterType { get; set; }

        /// <summary>
        /// Objeto de Resultado
        /// </summary>
        public List<OmniClusterInventory> InventoryList { get; set; }
    }
}
