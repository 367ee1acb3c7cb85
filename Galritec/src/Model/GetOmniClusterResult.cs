using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// StoreList has no initializer and is null until set.
    /// </summary>
    public class GetOmniClusterResult : GalritecApiResult
    {
        /// <summary>
        /// Id do Esteque Galritec
        /// </summary>
        public int OmniClusterId { get; set; }

        /// <summary>
        /// Nome do Estoque
        /// </summary>
        public string OmniClusterName { get; set; }

        /// <summary>
        /// quantidade minima para visualizar lojas
        /// </summary>
        public int MinimumQty { get; set; }

        /// <summary>
        /// Lista de Códigos das Lojas
        /// </summary>
        public List<OmniClusterStoreInfo> StoreList { get; set; }
    }

    /// <summary>
    /// One store in the shared stock; Sequence gives its position in the store order.
    /// </summary>
    public class OmniClusterStoreInfo
    {
        /// <summary>
        /// Código da Loja
        /// </summary>
        public string StoreCode { get; set; }

        /// <summary>
        /// sequencia do estoque
        /// </summary>
        public int Sequence { get; set; }
    }
}
