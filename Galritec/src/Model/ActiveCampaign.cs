/*
 * Holds one campaign as settable values on top of the inherited API result fields: text, a byte
 * priority, optional start and end dates, an exclusive flag and a minimum quantity and value. All
 * properties are plain get/set pairs over fields or auto-properties, with no checks or derived
 * values.
 */
namespace Galritec.Model
{
    public class ActiveCampaign : GalritecApiResult
    {
        private string _Name;

        private string _Description;

        /// <summary>
        /// A byte, so priorities range from 0 to 255; nothing in this class orders campaigns by it.
        /// </summary>
        private byte _PriorityOrder;

        private string _Photo;

        /// <summary>
        /// Both dates are nullable, so a campaign may have neither, one or both; readers must check
        /// HasValue before using Value.
        /// </summary>
        private System.Nullable<System.DateTime> _StartDate;

        private System.Nullable<System.DateTime> _EndDate;

        private bool _Exclusive;
        private decimal _MinimumValue;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public byte PriorityOrder
        {
            get { return _PriorityOrder; }
            set { _PriorityOrder = value; }
        }

        public string Photo
        {
            get { return _Photo; }
            set { _Photo = value; }
        }

        public System.Nullable<System.DateTime> StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        public System.Nullable<System.DateTime> EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        public bool Exclusive
        {
            get { return _Exclusive; }
            set { _Exclusive = value; }
        }

        /// <summary>
        /// Unlike its neighbours this is an auto-property with no named backing field; it defaults
        /// to 0.
        /// </summary>
        public decimal MinimumQty { get; set; }

        public decimal MinimumValue
        {
            get { return _MinimumValue; }
            set { _MinimumValue = value; }
        }
    }
}
