/*
 * Models a customer record: identity, email, birth date, gender and marital codes, job, postal
 * address, and two phones each split into area code and number. Every property is a private field
 * with a plain get and set, so no format is checked and any reference field may be null.
 * SubmitCustomerInfoResult declares no members of its own.
 */
using System;

using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Galritec.Model
{
    public class SubmitCustomerInfo : GalritecApiResult
    {
        private int _CustomerId;
        public int CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }
        private String _Email;
        public String Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        private String _CustomerDocument;
        public String CustomerDocument
        {
            get { return _CustomerDocument; }
            set { _CustomerDocument = value; }
        }

        private String _CustomerName;
        public String CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }

        /// <summary>
        /// CustomerDocument2 is a second document string beside CustomerDocument, and the class
        /// does not relate the two.
        /// </summary>
        private String _CustomerDocument2;
        public String CustomerDocument2
        {
            get { return _CustomerDocument2; }
            set { _CustomerDocument2 = value; }
        }

        /// <summary>
        /// BirthDate is nullable here, so an unknown birth date can be held as null, unlike the
        /// non-nullable birth date on the opt-in request.
        /// </summary>
        private DateTime? _BirthDate;
        public DateTime? BirthDate
        {
            get { return _BirthDate; }
            set { _BirthDate = value; }
        }

        /// <summary>
        /// Gender and MaritalState are byte codes from 0 to 255, and their values are not mapped
        /// here.
        /// </summary>
        private byte _Gender;
        public byte Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        private byte _MaritalState;
        public byte MaritalState
        {
            get { return _MaritalState; }
            set { _MaritalState = value; }
        }

        private String _Job;
        public String Job
        {
            get { return _Job; }
            set { _Job = value; }
        }

        /// <summary>
        /// ZipCode is a string, so leading zeros and separators are kept as given.
        /// </summary>
        private String _ZipCode;
        public String ZipCode
        {
            get { return _ZipCode; }
            set { _ZipCode = value; }
        }

        private String _Address;
        public String Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        /// <summary>
        /// Number is a string, so values with letters or dashes are stored unchanged.
        /// </summary>
        private String _Number;
        public String Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        private String _AdditionalInfo;
        public String AdditionalInfo
        {
            get { return _AdditionalInfo; }
            set { _AdditionalInfo = value; }
        }

        private String _Address2;
        public String Address2
        {
            get { return _Address2; }
            set { _Address2 = value; }
        }

        private String _City;
        public String City
        {
            get { return _City; }
            set { _City = value; }
        }

        private String _State;
        public String State
        {
            get { return _State; }
            set { _State = value; }
        }

        private String _Country;
        public String Country
        {
            get { return _Country; }
            set { _Country = value; }
        }

        /// <summary>
        /// Each phone is split into an area code and a number, both strings, and nothing here joins
        /// them.
        /// </summary>
        private String _HomePhoneAreaCode;
        public String HomePhoneAreaCode
        {
            get { return _HomePhoneAreaCode; }
            set { _HomePhoneAreaCode = value; }
        }

        private String _HomePhoneNumber;
        public String HomePhoneNumber
        {
            get { return _HomePhoneNumber; }
            set { _HomePhoneNumber = value; }
        }

        private String _MobilePhoneAreaCode;
        public String MobilePhoneAreaCode
        {
            get { return _MobilePhoneAreaCode; }
            set { _MobilePhoneAreaCode = value; }
        }
                
        private String _MobilePhoneNumber;
        public String MobilePhoneNumber
        {
            get { return _MobilePhoneNumber; }
            set { _MobilePhoneNumber = value; }
        }

    }

    /// <summary>
    /// This subclass is empty, so its instances carry only the members of GalritecApiResult.
    /// </summary>
    public class SubmitCustomerInfoResult : GalritecApiResult
    {

    }
}
