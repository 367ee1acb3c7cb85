/*
 * Gift list SKU entry with purchase and order details that notifies subscribers when a setter
 * changes a value. Every property sits over a private nullable field. Setters compare the old and
 * new value, write the field, then call RaisePropertyChanged with the property's own name.
 * Numeric, date and flag fields compare with Nullable Equals, and strings compare by reference.
 * ExtensionData bypasses all of this and never notifies.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Galritec.Model
{
    /// <summary>
    /// Its nullable ids and ItemValue share names with GiftListItemSkuRequest, where they are
    /// non-nullable; here an unset value reads as null instead of 0.
    /// </summary>
    public class GiftListItemSkuResult : INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized leaves this out of field-based serialization, so it never travels with the
        /// other fields in that mode.
        /// </summary>
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;
        /// <summary>
        /// OptionalField lets a field-based stream that lacks this field still deserialize, leaving
        /// the field null.
        /// </summary>
        [OptionalField()]
        private DateTime? DateCreatedField;
        [OptionalField()]
        private DateTime? DatePurchasedField;
        [OptionalField()]
        private decimal? FreightAndServicesValueField;
        [OptionalField()]
        private int? GiftListIdField;
        [OptionalField()]
        private int? GiftListSkuIdField;
        [OptionalField()]
        private int? InsertedByClientIdField;
        [OptionalField()]
        private string InsertedByProfileSystemUserIdField;
        [OptionalField()]
        private decimal? ItemValueField;
        [OptionalField()]
        private string OmsOrderIdField;
        [OptionalField()]
        private int? OrderIdField;
        [OptionalField()]
        private string OrderMessageField;
        [OptionalField()]
        private string OrderMessageFromField;
        [OptionalField()]
        private string OrderMessageToField;
        [OptionalField()]
        private string OrderResponseMessageField;
        [OptionalField()]
        private int? SkuIdField;
        [OptionalField()]
        private int? WishedByClientIdField;
        [OptionalField()]
        private string WishedByProfileSystemUserIdField;
        [OptionalField()]
        private bool? _IsOrderFinishedField;
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        [DataMember()]
        public DateTime? DateCreated
        {
            get
            {
                return this.DateCreatedField;
            }
            set
            {
                // The comparison runs before the write, so assigning the current value skips both
                // the store and the notice.
                if ((this.DateCreatedField.Equals(value) != true))
                {
                    this.DateCreatedField = value;
                    // The field is written before this call, so a handler reading DateCreated
                    // already sees the new value.
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        [DataMember()]
        public DateTime? DatePurchased
        {
            get
            {
                return this.DatePurchasedField;
            }
            set
            {
                // Null to a date counts as a change. For example, null then a purchase date fires
                // DatePurchased once, and assigning that same date again fires nothing.
                if ((this.DatePurchasedField.Equals(value) != true))
                {
                    this.DatePurchasedField = value;
                    this.RaisePropertyChanged("DatePurchased");
                }
            }
        }
        [DataMember()]
        public decimal? FreightAndServicesValue
        {
            get
            {
                return this.FreightAndServicesValueField;
            }
            set
            {
                // Decimal equality ignores scale, so going from 10.0 to 10.00 is no change:
                // nothing is raised, and the stored value keeps its old scale.
                if ((this.FreightAndServicesValueField.Equals(value) != true))
                {
                    this.FreightAndServicesValueField = value;
                    this.RaisePropertyChanged("FreightAndServicesValue");
                }
            }
        }
        [DataMember()]
        public int? GiftListId
        {
            get
            {
                return this.GiftListIdField;
            }
            set
            {
                if ((this.GiftListIdField.Equals(value) != true))
                {
                    this.GiftListIdField = value;
                    this.RaisePropertyChanged("GiftListId");
                }
            }
        }
        [DataMember()]
        public int? GiftListSkuId
        {
            get
            {
                return this.GiftListSkuIdField;
            }
            set
            {
                if ((this.GiftListSkuIdField.Equals(value) != true))
                {
                    this.GiftListSkuIdField = value;
                    this.RaisePropertyChanged("GiftListSkuId");
                }
            }
        }
        [DataMember()]
        public int? InsertedByClientId
        {
            get
            {
                return this.InsertedByClientIdField;
            }
            set
            {
                if ((this.InsertedByClientIdField.Equals(value) != true))
                {
                    this.InsertedByClientIdField = value;
                    this.RaisePropertyChanged("InsertedByClientId");
                }
            }
        }
        [DataMember()]
        public string InsertedByProfileSystemUserId
        {
            get
            {
                return this.InsertedByProfileSystemUserIdField;
            }
            set
            {
                // Compared by reference: a different string object with identical text still
                // overwrites the field and fires InsertedByProfileSystemUserId.
                if ((object.ReferenceEquals(this.InsertedByProfileSystemUserIdField, value) != true))
                {
                    this.InsertedByProfileSystemUserIdField = value;
                    this.RaisePropertyChanged("InsertedByProfileSystemUserId");
                }
            }
        }
        [DataMember()]
        public decimal? ItemValue
        {
            get
            {
                return this.ItemValueField;
            }
            set
            {
                // Setters do no range checks; zero or negative amounts are stored and announced
                // like any other value.
                if ((this.ItemValueField.Equals(value) != true))
                {
                    this.ItemValueField = value;
                    this.RaisePropertyChanged("ItemValue");
                }
            }
        }
        [DataMember()]
        public string OmsOrderId
        {
            get
            {
                return this.OmsOrderIdField;
            }
            set
            {
                // Null to null is silent because ReferenceEquals(null, null) is true; null to any
                // string stores and notifies.
                if ((object.ReferenceEquals(this.OmsOrderIdField, value) != true))
                {
                    this.OmsOrderIdField = value;
                    this.RaisePropertyChanged("OmsOrderId");
                }
            }
        }
        [DataMember()]
        public int? OrderId
        {
            get
            {
                return this.OrderIdField;
            }
            set
            {
                // OrderId is numeric and compared by value, while OmsOrderId is a string compared
                // by reference, so the two can differ in when they notify.
                if ((this.OrderIdField.Equals(value) != true))
                {
                    this.OrderIdField = value;
                    this.RaisePropertyChanged("OrderId");
                }
            }
        }
        [DataMember()]
        public string OrderMessage
        {
            get
            {
                return this.OrderMessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderMessageField, value) != true))
                {
                    this.OrderMessageField = value;
                    this.RaisePropertyChanged("OrderMessage");
                }
            }
        }
        [DataMember()]
        public string OrderMessageFrom
        {
            get
            {
                return this.OrderMessageFromField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderMessageFromField, value) != true))
                {
                    this.OrderMessageFromField = value;
                    this.RaisePropertyChanged("OrderMessageFrom");
                }
            }
        }
        [DataMember()]
        public string OrderMessageTo
        {
            get
            {
                return this.OrderMessageToField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderMessageToField, value) != true))
                {
                    this.OrderMessageToField = value;
                    this.RaisePropertyChanged("OrderMessageTo");
                }
            }
        }
        [DataMember()]
        public string OrderResponseMessage
        {
            get
            {
                return this.OrderResponseMessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderResponseMessageField, value) != true))
                {
                    this.OrderResponseMessageField = value;
                    this.RaisePropertyChanged("OrderResponseMessage");
                }
            }
        }
        [DataMember()]
        public int? SkuId
        {
            get
            {
                return this.SkuIdField;
            }
            set
            {
                if ((this.SkuIdField.Equals(value) != true))
                {
                    this.SkuIdField = value;
                    this.RaisePropertyChanged("SkuId");
                }
            }
        }
        [DataMember()]
        public int? WishedByClientId
        {
            get
            {
                return this.WishedByClientIdField;
            }
            set
            {
                if ((this.WishedByClientIdField.Equals(value) != true))
                {
                    this.WishedByClientIdField = value;
                    this.RaisePropertyChanged("WishedByClientId");
                }
            }
        }

        [DataMember()]
        public string WishedByProfileSystemUserId
        {
            get
            {
                return this.WishedByProfileSystemUserIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WishedByProfileSystemUserIdField, value) != true))
                {
                    this.WishedByProfileSystemUserIdField = value;
                    this.RaisePropertyChanged("WishedByProfileSystemUserId");
                }
            }
        }
        [DataMember()]
        public bool? _IsOrderFinished
        {
            get
            {
                return this._IsOrderFinishedField;
            }
            set
            {
                if ((this._IsOrderFinishedField.Equals(value) != true))
                {
                    this._IsOrderFinishedField = value;
                    // The leading underscore is part of the notified name, so listeners must match
                    // on _IsOrderFinished exactly.
                    this.RaisePropertyChanged("_IsOrderFinished");
                }
            }

        }

        /// <summary>
        /// One event serves every property; handlers tell changes apart only by
        /// PropertyChangedEventArgs.PropertyName.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            // Reads the event into a local once, so a concurrent unsubscribe cannot null the
            // delegate between the check and the call.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                // Handlers run synchronously inside the setter; an exception thrown by one reaches
                // the code that assigned the property, after the field was already written.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
