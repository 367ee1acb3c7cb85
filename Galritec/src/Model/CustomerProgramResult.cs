/*
 * Carries a customer's loyalty program balances as API results: CustomerProgramResult names the
 * customer and holds a list of CustomerProgram entries, each for a tenant and program. Every
 * CustomerProgram property except ExpiringValue is backed by a private field with a plain get and
 * set, and neither class computes or checks any value. Points and money amounts are decimal, so
 * stored amounts keep their decimal digits exactly. The list getter on CustomerProgramResult
 * creates its list lazily, so callers can add programs without assigning it first.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Galritec.Model
{
    public class CustomerProgram : GalritecApiResult
    {
        private int _TenantId;
        public int TenantId
        {
            get { return _TenantId; }
            set { _TenantId = value; }
        }

        private String _TenantName;
        public String TenantName
        {
            get { return _TenantName; }
            set { _TenantName = value; }
        }

        private int _ProgramId;
        public int ProgramId
        {
            get { return _ProgramId; }
            set { _ProgramId = value; }
        }

        private String _ProgramName;
        public String ProgramName
        {
            get { return _ProgramName; }
            set { _ProgramName = value; }
        }

        private decimal _CurrentBalance;
        public decimal CurrentBalance
        {
            get { return _CurrentBalance; }
            set { _CurrentBalance = value; }
        }

        private decimal _ReservedBalance;
        public decimal ReservedBalance
        {
            get { return _ReservedBalance; }
            set { _ReservedBalance = value; }
        }

        /// <summary>
        /// RedeemParity is stored as given, and nothing here turns points into value with it, so
        /// CurrentValue and ReservedValue must be set separately.
        /// </summary>
        private decimal _RedeemParity;
        public decimal RedeemParity
        {
            get { return _RedeemParity; }
            set { _RedeemParity = value; }
        }

        private decimal _CurrentValue;
        public decimal CurrentValue
        {
            get { return _CurrentValue; }
            set { _CurrentValue = value; }
        }

        private decimal _ReservedValue;
        public decimal ReservedValue
        {
            get { return _ReservedValue; }
            set { _ReservedValue = value; }
        }

        /// <summary>
        /// OptInDate is nullable and can hold null. The last credit and debit dates cannot, and
        /// they read DateTime.MinValue when never set.
        /// </summary>
        private DateTime? _OptInDate;
        /// <summary>
        /// DataType.Date marks the value as a date without a time part, as metadata for display and
        /// editor templates.
        /// </summary>
        [DataType(DataType.Date)]
        public DateTime? OptInDate
        {
            get { return _OptInDate; }
            set { _OptInDate = value; }
        }

        private DateTime _LastCreditDate;
        [DataType(DataType.Date)]
        public DateTime LastCreditDate
        {
            get { return _LastCreditDate; }
            set { _LastCreditDate = value; }
        }

        private decimal _LastCreditPoints;
        public decimal LastCreditPoints
        {
            get { return _LastCreditPoints; }
            set { _LastCreditPoints = value; }
        }

        private DateTime _LastDebitDate;
        [DataType(DataType.Date)]
        public DateTime LastDebitDate
        {
            get { return _LastDebitDate; }
            set { _LastDebitDate = value; }
        }

        private decimal _LastDebitPoints;
        public decimal LastDebitPoints
        {
            get { return _LastDebitPoints; }
            set { _LastDebitPoints = value; }
        }

        private decimal _ExpiringPoints;
        public decimal ExpiringPoints
        {
            get { return _ExpiringPoints; }
            set { _ExpiringPoints = value; }
        }

        /// <summary>
        /// ExpiringValue is auto-implemented with no explicit backing field, but it behaves like
        /// the field-backed properties above.
        /// </summary>
        public decimal ExpiringValue
        {
            get;set;
        }

    }

    /// <summary>
    /// Pairs customer identity fields with a list of CustomerProgram entries, and nothing ties the
    /// entries back to CustomerId.
    /// </summary>
    public class CustomerProgramResult : GalritecApiResult
    {
        private int _CustomerId;
        public int CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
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

        private List<CustomerProgram> _CustomerPrograms;
        public List<CustomerProgram> CustomerPrograms
        {
            // A null backing list is never returned; the getter creates and stores an empty list on
            // first access instead. Items added to that list are kept, so the property need not be
            // assigned before adding.
            get { return _CustomerPrograms ?? (_CustomerPrograms = new List<CustomerProgram>()); }
            // Assigning null is allowed, and the next get replaces it with a new empty list, so
            // any earlier items are dropped.
            set { _CustomerPrograms = value; }
        }


    }
}
