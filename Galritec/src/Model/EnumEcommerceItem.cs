/*
 * Describes one order: its ids, store and sale details, status fields, customer contact data, and
 * lists of items and addresses. It has no JSON attributes. The three order ids share names with
 * ConfirmEcommerceRequest and ConfirmEcommerceResult.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class EnumEcommerceItem
    {
        public string OrderId { get; set; }

        public string EcommerceOrderId { get; set; }

        public string EcommerceOrderGroup { get; set; }
        
        public int Sequence { get; set; }

        public string StoreCode { get; set; }

        public string SaleStoreCode { get; set; }

        public string SaleNumber { get; set; }

        public DateTime SaleDate { get; set; }

        public string ManagerCode { get; set; }

        public string OperatorCode { get; set; }

        /// <summary>
        /// A plain int rather than an enum, so no set of allowed values is enforced by this type.
        /// </summary>
        public int CurrentStatus { get; set; }

        public bool Cancel { get; set; }

        public bool Imported { get; set; }

        public bool FreeShipping { get; set; }

        public decimal DiscountValue { get; set; }

        public string CustomerDocument { get; set; }

        public string CustomerName { get; set; }

        public string CustomerPhone { get; set; }

        public string CustomerEmail { get; set; }

        public string Remarks { get; set; }

        /// <summary>
        /// Unlike CurrentStatus, this is typed with an enum.
        /// </summary>
        public StoreRequestTypeEnum StoreRequestType { get; set; }
        
        /// <summary>
        /// Both lists start as null and stay null until a caller assigns them.
        /// </summary>
        public List<SubmitEcommerceItem> Items { get; set; }

        public List<SubmitEcommerceAddress> Addresses { get; set; }
    }
}
