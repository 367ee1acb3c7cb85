/*
 * Models a list of pending rating items. PendingRatingResult holds the list, and each
 * PendingRatingItem names a purchase by tenant, store, time and total, with four rating scores and
 * a customer comment. Every property is a private field with a plain get and set, so nothing
 * checks scores or totals.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class PendingRatingItem : GalritecApiResult
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private String _TenantName;
        public String TenantName
        {
            get { return _TenantName; }
            set { _TenantName = value; }
        }

        /// <summary>
        /// A property named DateTime can sit beside the type of the same name, and C# resolves each
        /// use by context.
        /// </summary>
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

        private decimal _Total;
        public decimal Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        /// <summary>
        /// The four ratings are decimal, so fractional scores can be stored, and no range is
        /// enforced here.
        /// </summary>
        private decimal _StoreRating;
        public decimal StoreRating
        {
            get { return _StoreRating; }
            set { _StoreRating = value; }
        }

        private decimal _SalesmanRating;
        public decimal SalesmanRating
        {
            get { return _SalesmanRating; }
            set { _SalesmanRating = value; }
        }

        private decimal _ProductRating;
        public decimal ProductRating
        {
            get { return _ProductRating; }
            set { _ProductRating = value; }
        }

        private decimal _GeneralRating;
        public decimal GeneralRating
        {
            get { return _GeneralRating; }
            set { _GeneralRating = value; }
        }

        private String _CustomerComment;
        public String CustomerComment
        {
            get { return _CustomerComment; }
            set { _CustomerComment = value; }
        }

       
    }

    public class PendingRatingResult : GalritecApiResult
    {

        /// <summary>
        /// Unlike CustomerPrograms in the program result, this list is not created on demand. It
        /// stays null until assigned, so callers must check it before iterating.
        /// </summary>
        private List<PendingRatingItem> _PendingRatingItems;
        public List<PendingRatingItem> PendingRatingItems
        {
            get { return _PendingRatingItems; }
            set { _PendingRatingItems = value; }
        }

    }
}
