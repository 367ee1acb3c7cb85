/*
 * Customer balance made of a total, the customer record and a list of per-sale balance entries,
 * each entry with its own total, expiration date and sale. Both classes store their values through
 * SetProperty.
 */
using System;
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    /// <summary>
    /// One balance entry tied to a single sale; its DateExpiration is non-nullable and reads as
    /// DateTime.MinValue when unset.
    /// </summary>
    public class SaleBalanceCustomerItemResult : GalritecApiResult
    {
        private decimal _TotalValue;
        public decimal TotalValue
        {
            get { return _TotalValue; }
            set
            {
                this.SetProperty<decimal>(ref _TotalValue, value, "TotalValue");
            }
        }
        private DateTime _DateExpiration;
        public DateTime DateExpiration
        {
            get { return _DateExpiration; }
            set
            {
                this.SetProperty<DateTime>(ref _DateExpiration, value, "DateExpiration");
            }
        }

 
        private SaleResult _Sale;
        public SaleResult Sale
        {
            get { return _Sale; }
            set
            {
                this.SetProperty<SaleResult>(ref _Sale, value, "Sale");
            }
        }


    }
    public class SaleBalanceCustomerResult : GalritecApiResult
    {
        public SaleBalanceCustomerResult ()
        {
            // Starting with an empty collection lets callers add entries straight away without a
            // null check, unless null is assigned later.
            ItemBalance = new ObservableCollection<SaleBalanceCustomerItemResult>();
        }
        /// <summary>
        /// Nothing here computes TotalValue from the entries' totals; it holds whatever value is
        /// assigned to it.
        /// </summary>
        private decimal _TotalValue;
        public decimal TotalValue
        {
            get { return _TotalValue; }
            set
            {
                this.SetProperty<decimal>(ref _TotalValue, value, "TotalValue");
            }
        }    
        private ConsultaClienteResult _Customer;
        public ConsultaClienteResult Customer
        {
            get { return _Customer; }
            set
            {
                this.SetProperty<ConsultaClienteResult>(ref _Customer, value, "Customer");
            }
        }

        private ObservableCollection<SaleBalanceCustomerItemResult> _ItemBalance;
        public ObservableCollection<SaleBalanceCustomerItemResult> ItemBalance
        {
            get { return _ItemBalance; }
            set
            {
                this.SetProperty<ObservableCollection<SaleBalanceCustomerItemResult>>(ref _ItemBalance, value, "ItemBalance");
            }
        }


    }
}
