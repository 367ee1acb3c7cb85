/*
 * Gift list member record that raises PropertyChanged on real changes and is also a
 * GalritecApiResult. Each public property fronts a private nullable field. Its setter compares the
 * new value with the stored one, writes only on a difference, and names itself in the notice.
 * Value types compare through Nullable Equals and strings by reference. GiftListDTO keeps a list
 * of these in GiftListMembers.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Galritec.Model
{
    /// <summary>
    /// Gift list member. Unlike the other gift list types, it derives from GalritecApiResult and
    /// fixes its member order explicitly.
    /// </summary>
    public class GiftListMemberDTOResult : GalritecApiResult, INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized keeps field-based serialization from writing this field; it is exposed
        /// through ExtensionData, whose setter stores without notifying.
        /// </summary>
        [System.NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField()]
        private int? GiftListMemberIdField;
        [OptionalField()]
        private int? GiftListIdField;
        [OptionalField()]
        private int? ClientIdField;
        [OptionalField()]
        private string TitleField;
        [OptionalField()]
        private string NameField;
        [OptionalField()]
        private string SurnameField;
        [OptionalField()]
        private string MailField;
        [OptionalField()]
        private string Text1Field;
        [OptionalField()]
        private string Text2Field;
        [OptionalField()]
        private bool? IsAdminField;
        [OptionalField()]
        private bool? IsActiveField;
        [OptionalField()]
        private string ProfileSystemUserIdField;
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
        /// <summary>
        /// No Order is given here, so this attribute keeps DataMemberAttribute's default Order of
        /// -1, while the members below are numbered 1 through 11 in declaration order.
        /// </summary>
        [DataMember()]
        public int? GiftListMemberId
        {
            get
            {
                return this.GiftListMemberIdField;
            }
            set
            {
                // Setting the id it already holds, null included, does nothing; only a different
                // value, for example null to 7, is stored and notified.
                if ((this.GiftListMemberIdField.Equals(value) != true))
                {
                    this.GiftListMemberIdField = value;
                    this.RaisePropertyChanged("GiftListMemberId");
                }
            }
        }
        /// <summary>
        /// Order values track declaration order, so inserting a member between two others means
        /// shifting the later numbers to keep them aligned.
        /// </summary>
        [DataMember(Order = 1)]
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
        [DataMember(Order = 2)]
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
        [DataMember(Order = 3)]
        public string Title
        {
            get
            {
                return this.TitleField;
            }
            set
            {
                // Title compares by reference: a new string object with the same text overwrites
                // the field and fires Title again.
                if ((object.ReferenceEquals(this.TitleField, value) != true))
                {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        [DataMember(Order = 4)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        [DataMember(Order = 5)]
        public string Surname
        {
            get
            {
                return this.SurnameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SurnameField, value) != true))
                {
                    this.SurnameField = value;
                    this.RaisePropertyChanged("Surname");
                }
            }
        }
        [DataMember(Order = 6)]
        public string Mail
        {
            get
            {
                return this.MailField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MailField, value) != true))
                {
                    this.MailField = value;
                    this.RaisePropertyChanged("Mail");
                }
            }
        }
        [DataMember(Order = 7)]
        public string Text1
        {
            get
            {
                return this.Text1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Text1Field, value) != true))
                {
                    this.Text1Field = value;
                    this.RaisePropertyChanged("Text1");
                }
            }
        }
        [DataMember(Order = 8)]
        public string Text2
        {
            get
            {
                return this.Text2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Text2Field, value) != true))
                {
                    this.Text2Field = value;
                    this.RaisePropertyChanged("Text2");
                }
            }
        }
        [DataMember(Order = 9)]
        public bool? IsAdmin
        {
            get
            {
                return this.IsAdminField;
            }
            set
            {
                // IsAdmin and IsActive are bool?, so null, false and true are three separate
                // states, and any move between them notifies.
                if ((this.IsAdminField.Equals(value) != true))
                {
                    this.IsAdminField = value;
                    this.RaisePropertyChanged("IsAdmin");
                }
            }
        }
        [DataMember(Order = 10)]
        public bool? IsActive
        {
            get
            {
                return this.IsActiveField;
            }
            set
            {
                if ((this.IsActiveField.Equals(value) != true))
                {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        [DataMember(Order = 11)]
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
                    // This literal is the name subscribers receive; it must stay equal to the
                    // property name for listeners that match by name.
                    this.RaisePropertyChanged("ProfileSystemUserId");
                }
            }
        }

        /// <summary>
        /// Declared on this type, and its setters raise this event for every change.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy keeps the null check and the invocation on the same delegate, even if
            // handlers change in between.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
