using System;
using System.Web;
using Galritec;

namespace Galritec.Model
{
   /// <summary>
   /// Status change of an online order sent to a store.
   /// </summary>
   public class EcommerceStatusUpdate
    {
        /// <summary>
        /// Código da loja 
        /// </summary>
        public string StoreCode { get; set; }

        /// <summary>
        /// Numero do pedido
        /// </summary>
        public int RequestNumber { get; set; }

        /// <summary>
        /// indica se o pedido foi finalizado
        /// </summary>
        public bool Finished { get; set; }

        /// <summary>
        /// Indica se o pedido foi entregue
        /// </summary>
        public bool Delivered { get; set; }

        /// <summary>
        /// Indica se o pedido deve ser cancelado
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Carrier handling delivery, paired with Tracking.
        /// </summary>
        public string Carrier { get; set; }

        /// <summary>
        /// indica se o pedido dever receber o codigo de rastreio do POS
        /// </summary>
        public string Tracking { get; set; }

        /// <summary>
        /// indica o número da nota do concentrador de pedido ou da Notá app do Galritec
        /// </summary>
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// indica a serie da nota do outro concentrador de pedido
        /// </summary>
        public string InvoiceKey { get; set; }

        /// <summary>
        /// indica a data da nota do concentrador de pedidos
        /// </summary>
        public DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Indica o valor total da nota
        /// </summary>
        public decimal Total { get; set; }

        /// <summary>
        /// Set when the update covers only part of the order.
        /// </summary>
        public bool Partial { get; set; }

        /// <summary>
        /// Internal id of the update record.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Producao - foi criado para termos o controle de quando os 
        /// itens do pedido devem ser cancelados. true indica que
        /// deve-se cancelar os itens do pedido virtual.
        /// </summary>
        public bool CancelItems {
            get;
            set;
        }
    }
}
