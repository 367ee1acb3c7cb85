/*
 * Print request for a DANFE that names the sale by id and number and carries the document XML as a
 * string.
 */
using System;

namespace Galritec.Model
{
    public class PrintDanfeRequest : GalritecApiResult
    {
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
        /// The fields are declared as String while the properties use string; both are the same
        /// System.String type.
        /// </summary>
        private String _SaleNumber;
        public string SaleNumber
        {
            get { return _SaleNumber; }
            set
            {
                this.SetProperty<String>(ref _SaleNumber, value, "SaleNumber");
            }
        }

        private String _DanfeXML;
        public string DanfeXML
        {
            get { return _DanfeXML; }
            set
            {
                this.SetProperty<String>(ref _DanfeXML, value, "DanfeXML");
            }
        }
    }
}
