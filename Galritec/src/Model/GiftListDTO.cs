/*
 * Gift list record that notifies listeners when a value changes. Each public property wraps a
 * private nullable field. Its setter writes the field and calls RaisePropertyChanged with the
 * property's own name only when the new value differs. Value-typed fields are compared with
 * Nullable Equals, while strings and the member list are compared by reference. ExtensionData is a
 * plain pass-through with no notification. GiftListMembers links each list to its
 * GiftListMemberDTOResult entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Galritec.Model
{
    /// <summary>
    /// Implements INotifyPropertyChanged so subscribers can react to each setter that changes a
    /// value; construction raises nothing, and every property starts out null.
    /// </summary>
    public class GiftListDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized keeps field-based serialization from writing this field; it is reached
        /// only through ExtensionData.
        /// </summary>
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;
        /// <summary>
        /// OptionalField on each backing field lets a field-based deserializer accept a stream that
        /// lacks the field, leaving it at its default null instead of failing.
        /// </summary>
        [OptionalField()]
        private int? ClientAddressIdField;
        [OptionalField()]
        private int? ClientIdField;
        [OptionalField()]
        private DateTime? DateCreatedField;
        [OptionalField()]
        private DateTime? DateModifiedField;
        [OptionalField()]
        private string EventCityField;
        [OptionalField()]
        private DateTime? EventDateField;
        [OptionalField()]
        private string EventLocationField;
        [OptionalField()]
        private string EventStateField;
        [OptionalField()]
        private int? FileIdField;
        [OptionalField()]
        private int? GiftCardIdField;
        [OptionalField()]
        private int? GiftListIdField;
        /// <summary>
        /// Holds only the list reference; items added to or removed from the existing list raise no
        /// PropertyChanged.
        /// </summary>
        [OptionalField()]
        private List<GiftListMemberDTOResult> GiftListMembersField;
        [OptionalField()]
        private int? GiftListTypeIdField;
        [OptionalField()]
        private string GiftedField;
        [OptionalField()]
        private bool? IsActiveField;
        [OptionalField()]
        private bool? IsPublicField;
        [OptionalField()]
        private string MessageField;
        [OptionalField()]
        private string NameField;
        [OptionalField()]
        private string ProfileSystemUserAddressNameField;
        [OptionalField()]
        private string ProfileSystemUserIdField;
        [OptionalField()]
        private string UrlFolderField;
        [OptionalField()]
        private int? VersionField;
        /// <summary>
        /// Browsable(false) hides this from designer property grids; its setter stores any value,
        /// even the current one, without raising an event.
        /// </summary>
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
        public int? ClientAddressId
        {
            get
            {
                return this.ClientAddressIdField;
            }
            set
            {
                // Nullable Equals treats null and null as equal, so a repeat assignment is silent.
                // For example, 5 then 5 raises nothing, while 5 then null fires ClientAddressId
                // once.
                if ((this.ClientAddressIdField.Equals(value) != true))
                {
                    this.ClientAddressIdField = value;
                    // The literal must equal the property name, since listeners match change
                    // notices by name; renaming the property means changing this string too.
                    this.RaisePropertyChanged("ClientAddressId");
                }
            }
        }
        [DataMember()]
        public int? ClientId
        {
            get
            {
                return this.ClientIdField;
            }
            set
            {
                if ((this.ClientIdField.Equals(value) != true))
                {
                    this.ClientIdField = value;
                    this.RaisePropertyChanged("ClientId");
                }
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
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different Kind counts as no change and raises no event.
                if ((this.DateCreatedField.Equals(value) != true))
                {
                    this.DateCreatedField = value;
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        [DataMember()]
        public DateTime? DateModified
        {
            get
            {
                return this.DateModifiedField;
            }
            set
            {
                if ((this.DateModifiedField.Equals(value) != true))
                {
                    this.DateModifiedField = value;
                    this.RaisePropertyChanged("DateModified");
                }
            }
        }
        [DataMember()]
        public string EventCity
        {
            get
            {
                return this.EventCityField;
            }
            set
            {
                // Strings are compared by reference, not by content: a different string object
                // with the same text still overwrites the field and raises EventCity.
                if ((object.ReferenceEquals(this.EventCityField, value) != true))
                {
                    this.EventCityField = value;
                    this.RaisePropertyChanged("EventCity");
                }
            }
        }
        [DataMember()]
        public DateTime? EventDate
        {
            get
            {
                return this.EventDateField;
            }
            set
            {
                if ((this.EventDateField.Equals(value) != true))
                {
                    this.EventDateField = value;
                    this.RaisePropertyChanged("EventDate");
                }
            }
        }
        [DataMember()]
        public string EventLocation
        {
            get
            {
                return this.EventLocationField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EventLocationField, value) != true))
                {
                    this.EventLocationField = value;
                    this.RaisePropertyChanged("EventLocation");
                }
            }
        }
        [DataMember()]
        public string EventState
        {
            get
            {
                return this.EventStateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EventStateField, value) != true))
                {
                    this.EventStateField = value;
                    this.RaisePropertyChanged("EventState");
                }
            }
        }
        [DataMember()]
        public int? FileId
        {
            get
            {
                return this.FileIdField;
            }
            set
            {
                if ((this.FileIdField.Equals(value) != true))
                {
                    this.FileIdField = value;
                    this.RaisePropertyChanged("FileId");
                }
            }
        }
        [DataMember()]
        public int? GiftCardId
        {
            get
            {
                return this.GiftCardIdField;
            }
            set
            {
                if ((this.GiftCardIdField.Equals(value) != true))
                {
                    this.GiftCardIdField = value;
                    this.RaisePropertyChanged("GiftCardId");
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
        public List<GiftListMemberDTOResult> GiftListMembers
        {
            get
            {
                return this.GiftListMembersField;
            }
            set
            {
                // Assigning the same list object does nothing; any other list, even one with
                // identical items, replaces it and notifies.
                if ((object.ReferenceEquals(this.GiftListMembersField, value) != true))
                {
                    this.GiftListMembersField = value;
                    this.RaisePropertyChanged("GiftListMembers");
                }
            }
        }

        [DataMember()]
        public int? GiftListTypeId
        {
            get
            {
                return this.GiftListTypeIdField;
            }
            set
            {
                if ((this.GiftListTypeIdField.Equals(value) != true))
                {
                    this.GiftListTypeIdField = value;
                    this.RaisePropertyChanged("GiftListTypeId");
                }
            }
        }

        [DataMember()]
        public string Gifted
        { 
            get
            {
                return this.GiftedField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GiftedField, value) != true))
                {
                    this.GiftedField = value;
                    this.RaisePropertyChanged("Gifted");
                }
            }
        }
        
        [DataMember()]
        public bool? IsActive
        {
            get
            {
                return this.IsActiveField;
            }
            set
            {
                // bool? has three states: moving from null to false or true, or back, is a change,
                // while false to false raises nothing.
                if ((this.IsActiveField.Equals(value) != true))
                {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }

        [DataMember()]
        public bool? IsPublic
        {
            get
            {
                return this.IsPublicField;
            }
            set
            {
                if ((this.IsPublicField.Equals(value) != true))
                {
                    this.IsPublicField = value;
                    this.RaisePropertyChanged("IsPublic");                }
            }
        }

        [DataMember()]
        public string Message
        {
            get
            {
                return this.MessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MessageField, value) != true))
                {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }

        [DataMember()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                // Null to null is silent because ReferenceEquals(null, null) is true; null to any
                // string notifies.
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        [DataMember()]
        public string ProfileSystemUserAddressName
        {
            get
            {
                return this.ProfileSystemUserAddressNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProfileSystemUserAddressNameField, value) != true))
                {
                    this.ProfileSystemUserAddressNameField = value;
                    this.RaisePropertyChanged("ProfileSystemUserAddressName");
                }
            }
        }
        [DataMember()]
        public string ProfileSystemUserId
        {
            get
            {
                return this.ProfileSystemUserIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProfileSystemUserIdField, value) != true))
                {
                    this.ProfileSystemUserIdField = value;
                    this.RaisePropertyChanged("ProfileSystemUserId");
                }
            }
        }
        
        [DataMember()]
        public string UrlFolder
        {
            get
            {
                return this.UrlFolderField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UrlFolderField, value) != true))
                {
                    this.UrlFolderField = value;
                    this.RaisePropertyChanged("UrlFolder");
                }
            }
        }
        [DataMember()]
        public int? Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                // Setting 0 over a null Version counts as a change, since null and 0 are not equal
                // under Nullable Equals.
                if ((this.VersionField.Equals(value) != true))
                {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }

        /// <summary>
        /// Subscribers get the sender and the changed property's name; with none attached, the
        /// setters still update their fields.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Protected, so subclasses can announce their own property changes through the same event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copies the delegate first, so a handler removed between the null check and the call
            // cannot lead to invoking null.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                // Handlers run synchronously on the thread that called the setter, before the
                // setter returns.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
