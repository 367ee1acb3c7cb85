using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// Parametros Ecommerce
    /// </summary>
    public class EcommerceSyncBase : SyncBase
    {
        /// <summary>
        /// Parametro de tipo de pedido do ecommerce
        /// </summary>
        public String ParameterEcommerceTypeSaleSelect { get; set; }

        /// <summary>
        /// Parametro de tipo de operação de venda
        /// </summary>
        public String ParameterEcommerceTypeOperationSale { get; set; }

        /// <summary>
        /// Parametro de codigo de vendedor
        /// </summary>
        public String ParameterEcommerceEmployeeDefault { get; set; }

        /// <summary>
        /// Parametro de tabela padrão
        /// </summary>
        public String ParameterEcommerceTableDefault { get; set; }        
    }  
}
