/*
 * State record for a pre-sale that pairs its id and number with a SaleStateEnum value, three
 * timestamps and a cancel flag, with each setter going through SetProperty. It matches
 * SaleStateResult field for field, except that the id is an int here and a long there, and the
 * names use PreSale.
 */
using System;

namespace Galritec.Model
{
    /// <summary>
    /// Registro que informa o estado da venda
    /// </summary>
    public class PreSaleStateResult : GalritecApiResult
    {
        /// <summary>
        /// PreSaleId is an int while SaleStateResult.SaleId is a long, so copying a sale id into
        /// this field takes an explicit cast.
        /// </summary>
        private int _PreSaleId;
        public int PreSaleId
        {
            get { return _PreSaleId; }
            set
            {
                this.SetProperty<int>(ref _PreSaleId, value, "PreSaleId");
            }
        }

        private Galritec.Model.SaleStateEnum _State;
        public Galritec.Model.SaleStateEnum State
        {
            get { return _State; }
            set
            {
                this.SetProperty<Galritec.Model.SaleStateEnum>(ref _State, value, "State");
            }
        }

        private string _PreSaleNumber;
        public string PreSaleNumber
        {
            get { return _PreSaleNumber; }
            set
            {
                this.SetProperty<string>(ref _PreSaleNumber, value, "PreSaleNumber");
            }
        }

        /// <summary>
        /// PreSaleDate, CreationDate and ChangedDateTime are non-nullable, so an unset date reads
        /// as DateTime.MinValue.
        /// </summary>
        private DateTime _PreSaleDate;
        public DateTime PreSaleDate
        {
            get { return _PreSaleDate; }
            set
            {
                this.SetProperty<DateTime>(ref _PreSaleDate, value, "PreSaleDate");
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
        /// Cancel is a separate bool alongside State and defaults to false.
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
