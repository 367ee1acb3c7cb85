/*
 * Carries one product image record: the tenant id, product and variation codes, image path and an
 * optional creation date. The properties are plain get/set with no checks, and the class extends
 * the shared API result type.
 */
using System;
using Galritec.Model;

namespace Galritec.Cloud.Model
{
    public class ProcessImage : GalritecApiResult
    {
        /// <summary>
        /// Nullable, so a record without a date keeps null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _CreationDate;
        private int _TenantId;
        private string _ProductCode;
        private string _VariationCode;
        private string _ImagePath;

        public DateTime? CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        public int TenantId
        {
            get { return _TenantId; }
            set { _TenantId = value; }
        }

        public string ProductCode
        {
            get { return _ProductCode; }
            set { _ProductCode = value; }
        }

        public string VariationCode
        {
            get { return _VariationCode; }
            set { _VariationCode = value; }
        }

        public string ImagePath
        {
            get { return _ImagePath; }
            set { _ImagePath = value; }
        }
    }
}
