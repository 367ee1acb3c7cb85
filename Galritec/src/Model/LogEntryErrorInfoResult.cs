/*
 * Response form of an error-log entry. It has the same fields as the request, but the date is
 * nullable and the line is a byte.
 */
using System;

namespace Galritec.Model
{
    public class LogEntryErrorInfoResult:GalritecApiResult
    {
        /// <summary>
        /// Each setter goes through SetProperty from GalritecApiResult, passing the backing field
        /// by ref and the property name as a string, so that name must match the property.
        /// </summary>
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value, "Id"); }
        }

        private long _TenantId;
        public long TenantId
        {
            get { return _TenantId; }
            set { SetProperty(ref _TenantId, value, "TenantId"); }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value, "Description"); }
        }
        /// <summary>
        /// Nullable here, so a missing date reads as null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? _Data;
        public DateTime? Data
        {
            get { return _Data; }
            set { SetProperty(ref _Data, value, "Data"); }
        }
        public string _Class;
        public string Class
        {
            get { return _Class; }
            set { SetProperty(ref _Class, value, "Class"); }
        }

        private string _MethodName;
        public string MethodName
        {
            get { return _MethodName; }
            set { SetProperty(ref _MethodName, value, "MethodName"); }
        }

        /// <summary>
        /// A byte holds only 0 to 255.
        /// </summary>
        private byte _ErrorLine;
        public byte ErrorLine
        {
            get { return _ErrorLine; }
            set { SetProperty(ref _ErrorLine, value, "ErrorLine"); }
        }
    }
}
