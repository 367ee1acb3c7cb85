/*
 * State record for a sale: its id, number, SaleStateEnum value, sale, creation and change
 * timestamps and a cancel flag, each stored through SetProperty. It mirrors PreSaleStateResult,
 * but with a long id and Sale-based names.
 */
using System;

namespace Galritec.Model
{
    /// <summary>
    /// Registro que informa o estado da venda
    /// </summary>
    public class SaleStateResult : GalritecApiResult
    {
        /// <summary>
        /// A long id can hold any int PreSaleId, so copying one from a pre-sale state needs no
        /// cast.
        /// </summary>
        private long _SaleId;
        public long SaleId
        {
            get { return _SaleId; }
            set
            {
                this.SetProperty<long>(ref _SaleId, value, "SaleId");
            }
        }

        /// <summary>
        /// The fully qualified name is the same SaleStateEnum type used elsewhere in the namespace.
        /// </summary>
        private Galritec.Model.SaleStateEnum _State;
        public Galritec.Model.SaleStateEnum State
        {
            get { return _State; }
            set
            {
                this.SetProperty<Galritec.Model.SaleStateEnum>(ref _State, value, "State");
            }
        }

        /// <summary>
        /// SaleNumber is text, so formatted numbers keep their leading zeros.
        /// </summary>
        private String _SaleNumber;
        public String SaleNumber
        {
            get { return _SaleNumber; }
            set
            {
                this.SetProperty<String>(ref _SaleNumber, value, "SaleNumber");
            }
        }

        /// <summary>
        /// The date fields are non-nullable and read as DateTime.MinValue when never set.
        /// </summary>
        private DateTime _SaleDate;
        public DateTime SaleDate
        {
            get { return _SaleDate; }
            set
            {
                this.SetProperty<DateTime>(ref _SaleDate, value, "SaleDate");
            }
        }

        private DateTime _CreationDate;
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set
            {
                this.SetProperty<DateTime>(ref _CreationDate, value, "CreationDate");
            }
        }

        private DateTime _ChangedDateTime;
        public DateTime ChangedDateTime
        {
            get { return _ChangedDateTime; }
            set
            {
                this.SetProperty<DateTime>(ref _ChangedDateTime, value, "ChangedDateTime");
            }
        }

        /// <summary>
        /// Cancel is a bool separate from State and defaults to false.
        /// </summary>
        private Boolean _Cancel;
        public Boolean Cancel
        {
            get { return _Cancel; }
            set
            {
                this.SetProperty<Boolean>(ref _Cancel, value, "Cancel");
            }
        }

    }
}
