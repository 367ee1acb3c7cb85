/*
 * Terminal management request with operator and manager ids, optional opening and closing times
 * and a description, each stored through SetProperty.
 */
using System;

namespace Galritec.Model
{
    public class TerminalManagementRequest : Galritec.Model.GalritecApiResult
    {
        /// <summary>
        /// OperatorId and ManagerId are separate ints, each defaulting to zero.
        /// </summary>
        private int _OperatorId;
        public int OperatorId
        {
            get { return _OperatorId; }
            set
            {
                this.SetProperty<int>(ref _OperatorId, value, "OperatorId");
            }
        }


        private int _ManagerId;
        public int ManagerId
        {
            get { return _ManagerId; }
            set
            {
                this.SetProperty<int>(ref _ManagerId, value, "ManagerId");
            }
        }

        /// <summary>
        /// Nullable&lt;DateTime&gt; passed to SetProperty is the same type as DateTime?, so null
        /// marks a time that was not given.
        /// </summary>
        private DateTime? _DateTimeOpening;
        public DateTime? DateTimeOpening
        {
            get { return _DateTimeOpening; }
            set
            {
                this.SetProperty<Nullable<DateTime>>(ref _DateTimeOpening, value, "DateTimeOpening");
            }
        }

        /// <summary>
        /// The closing time can stay null while the opening time is set, and nothing here enforces
        /// an order between the two.
        /// </summary>
        private DateTime? _DateTimeClosing;
        public DateTime? DateTimeClosing
        {
            get { return _DateTimeClosing; }
            set
            {
                this.SetProperty<Nullable<DateTime>>(ref _DateTimeClosing, value, "DateTimeClosing");
            }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set
            {
                this.SetProperty<string>(ref _Description, value, "Description");
            }
        }
    }
}
