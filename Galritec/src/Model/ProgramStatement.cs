/*
 * Models a program statement: ProgramStatementResult holds a list of ProgramStatement
 * transactions. Each transaction has its time, store, transaction number, credit and debit points,
 * a type code, and validity and expiration dates with an Expired flag. Every member is a
 * field-backed property with a plain get and set, so Expired is stored as given and not derived
 * from ExpirationDate.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class ProgramStatement : GalritecApiResult
    {
        private DateTime _DateTime;
        public DateTime DateTime
        {
            get { return _DateTime; }
            set { _DateTime = value; }
        }

        private String _StoreName;
        public String StoreName
        {
            get { return _StoreName; }
            set { _StoreName = value; }
        }

        private String _TransactionNumber;
        public String TransactionNumber
        {
            get { return _TransactionNumber; }
            set { _TransactionNumber = value; }
        }

        private decimal _CreditPoints;
        public decimal CreditPoints
        {
            get { return _CreditPoints; }
            set { _CreditPoints = value; }
        }

        private decimal _DebitPoints;
        public decimal DebitPoints
        {
            get { return _DebitPoints; }
            set { _DebitPoints = value; }
        }

        /// <summary>
        /// The type code is a byte from 0 to 255, and its meaning is not defined here.
        /// </summary>
        private byte _TransactionType;
        public byte TransactionType
        {
            get { return _TransactionType; }
            set { _TransactionType = value; }
        }

        /// <summary>
        /// The validity and expiration dates are non-nullable and read DateTime.MinValue when never
        /// set.
        /// </summary>
        private DateTime _ValidDate;
        public DateTime ValidDate
        {
            get { return _ValidDate; }
            set { _ValidDate = value; }
        }

        private DateTime _ExpirationDate;
        public DateTime ExpirationDate
        {
            get { return _ExpirationDate; }
            set { _ExpirationDate = value; }
        }

        private bool _Expired;
        public bool Expired
        {
            get { return _Expired; }
            set { _Expired = value; }
        }



    }

    public class ProgramStatementResult : GalritecApiResult
    {
        /// <summary>
        /// The transaction list starts null and is not created on first access.
        /// </summary>
        private List<ProgramStatement> _Transactions;
        public List<ProgramStatement> Transactions
        {
            get { return _Transactions; }
            set { _Transactions = value; }
        }


    }
}
