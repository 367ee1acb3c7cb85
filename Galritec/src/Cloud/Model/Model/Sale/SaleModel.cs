/*
 * Sales totals come in two shapes. Flat rows (SaleItem, SaleTicketItem) each carry their own store
 * and date, while a tree has Store holding per-date StoreItem totals and StoreTicket groups of
 * StoreTicketItem. Request types take stores and dates as strings. Result types start with an
 * empty Stores list and Result true, and AddError appends to Message and clears Result.
 */
namespace Galritec.Cloud.Model.Model.Sale
{
    using System;
    using System.Collections.Generic;

    using Galritec.Framework;
    using Galritec.Model;

    /// <summary>
    /// Per-sale totals split into sale and Devol figures, plus payment-side values. Nothing here
    /// enforces any relation between TotalSale, SubtotalSale and Desconto.
    /// </summary>
    public class SaleItem
    {
        public string StoreCode { get; set; }

        public DateTime? SaleDate { get; set; }
        public string SaleNumber { get; set; }

        public decimal TotalQuantitySale { get; set; }
        public decimal SubtotalSale { get; set; }
        public decimal TotalSale { get; set; }

        public decimal TotalQuantityDevol { get; set; }
        public decimal TotalDevol { get; set; }

        public decimal ValorPago { get; set; }          // Total pago
        public decimal ValorVendaBruta { get; set; }
        public decimal Desconto { get; set; }           // Desconto pontual no cupom (por item)
        public decimal ValorTroca { get; set; }         // produto do cliente que foi trocado na loja
        public decimal DescontoPgto { get; set; }
        public bool Cancel { get; set; }                // Se está cancelado
    }

    /// <summary>
    /// Flat counterpart of StoreTicketItem that also carries StoreCode and SaleDate. Confirmed,
    /// Pending and Cancel are independent bools, so nothing stops more than one from being true.
    /// </summary>
    public class SaleTicketItem
    {
        public string SaleNumber { get; set; }
        public string StoreCode { get; set; }
        public DateTime? SaleDate { get; set; }
        public decimal TotalQuantitySale { get; set; }
        public decimal SubtotalSale { get; set; }
        public decimal TotalSale { get; set; }
        public decimal TotalQuantityDevol { get; set; }
        public decimal TotalDevol { get; set; }
        public bool Confirmed { get; set; }
        public bool Pending { get; set; }
        public bool Cancel { get; set; }
        public bool Imported { get; set; }  // Se foi enviado pelo cliente
    }

    /// <summary>
    /// The constructor creates both lists, so a new Store never starts with null collections,
    /// though the public setters can still replace them with null.
    /// </summary>
    public class Store
    {
        public Store()
        {
            this.StoreItem = new List<StoreItem>();
            this.StoreTicket = new List<StoreTicket>();
        }

        public string StoreCode { get; set; }
        public List<StoreItem> StoreItem { get; set; }
        public List<StoreTicket> StoreTicket { get; set; }
    }

    /// <summary>
    /// Per-date totals with no StoreCode or SaleNumber; the store code comes from the enclosing
    /// Store.
    /// </summary>
    public class StoreItem
    {
        public DateTime? SaleDate { get; set; }
        public decimal TotalQuantitySale { get; set; }
        public decimal SubtotalSale { get; set; }
        public decimal TotalSale { get; set; }
        public decimal TotalQuantityDevol { get; set; }
        public decimal TotalDevol { get; set; }
    }

    /// <summary>
    /// Groups ticket rows under one SaleDate. Each StoreTicketItem omits date and store, which come
    /// from this object and its enclosing Store.
    /// </summary>
    public class StoreTicket
    {
        public StoreTicket()
        {
            this.StoreTicketItem = new List<StoreTicketItem>();
        }

        public DateTime? SaleDate { get; set; }
        public List<StoreTicketItem> StoreTicketItem { get; set; }
    }

    public class StoreTicketItem
    {
        public string SaleNumber { get; set; }
        public decimal TotalQuantitySale { get; set; }
        public decimal SubtotalSale { get; set; }
        public decimal TotalSale { get; set; }
        public decimal TotalQuantityDevol { get; set; }
        public decimal TotalDevol { get; set; }
        public bool Confirmed { get; set; }
        public bool Pending { get; set; }
        public bool Cancel { get; set; }
        public bool Imported { get; set; }  // Se foi enviado pelo cliente
    }

    #region - DtoTotalSalesRequest -

    /// <summary>
    /// Dates are strings, so parsing and format checks happen wherever the request is consumed.
    /// Deriving from GalritecApiResult also gives it that base's members.
    /// </summary>
    public class DtoTotalSalesRequest : GalritecApiResult
    {
        public string Stores { get; set; } // separados por vírulas ', '
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }

    #endregion

    #region - DtoTotalSalesResult -

    /// <summary>
    /// Starts with an empty Stores list and Result set to true, so a result reports success unless
    /// AddError runs.
    /// </summary>
    public class DtoTotalSalesResult : GalritecApiResult
    {
        public DtoTotalSalesResult()
        {
            this.Stores = new List<Store>();

            this.Result = true;
        }

        public List<Store> Stores { get; set; }

        /// <summary>
        /// Appends msg to Message, adding a CRLF first only when IsNullOrEmpty is false for the
        /// current Message. For example, after AddError("a") on an empty Message, AddError("b")
        /// leaves "a\r\nb". Result becomes false, and nothing in this class sets it back to true.
        /// </summary>
        public void AddError(string msg)
        {
            this.Message = this.Message + (this.Message.IsNullOrEmpty() ? msg : $"\r\n{msg}");
            this.Result = false;
        }
    }

    #endregion

    #region - DtoTotalSalesDailyRequest -

    /// <summary>
    /// Same members as DtoTotalSalesRequest, kept as a separate type.
    /// </summary>
    public class DtoTotalSalesDailyRequest : GalritecApiResult
    {
        public string Stores { get; set; } // separados por vírulas ', '
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }

    #endregion

    #region - DtoTotalSalesDailyResult -

    /// <summary>
    /// Same constructor defaults and AddError behavior as DtoTotalSalesResult, with the code
    /// repeated rather than shared.
    /// </summary>
    public class DtoTotalSalesDailyResult : GalritecApiResult
    {
        public DtoTotalSalesDailyResult()
        {
            this.Stores = new List<Store>();

            this.Result = true;
        }

        public List<Store> Stores { get; set; }

        public void AddError(string msg)
        {
            this.Message = this.Message + (this.Message.IsNullOrEmpty() ? msg : $"\r\n{msg}");
            this.Result = false;
        }
    }

    #endregion
}
