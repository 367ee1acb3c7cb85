/*
 * Bindable record of one movement on a store terminal: the employee, an optional manager, the
 * terminal, the movement type and store movement ids, the time and value, cancellation data, a
 * description and an open flag, plus navigation links to the store movement and the movement type.
 * It has no constructor, so the links start null and the value types start at their defaults.
 * Every setter passes its field to the inherited SetProperty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class TerminalMovementResult : GalritecApiResult
    {
        #region Attributes and Properties

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        private int _EmployeeId;
        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { SetProperty(ref _EmployeeId, value); }
        }

        /// <summary>
        /// ManagerId is nullable, so a movement with no manager holds null, while EmployeeId always
        /// has a value, zero if unset.
        /// </summary>
        private int? _ManagerId;
        public int? ManagerId
        {
            get { return _ManagerId; }
            set { SetProperty(ref _ManagerId, value); }
        }

        private int _StoreTerminalId;
        public int StoreTerminalId
        {
            get { return _StoreTerminalId; }
            set { SetProperty(ref _StoreTerminalId, value); }
        }

        /// <summary>
        /// TerminalMovementTypeId and the TerminalMovementType object below are set independently;
        /// nothing here keeps them in step.
        /// </summary>
        private int _TerminalMovementTypeId;
        public int TerminalMovementTypeId
        {
            get { return _TerminalMovementTypeId; }
            set { SetProperty(ref _TerminalMovementTypeId, value); }
        }

        /// <summary>
        /// StoreMovementId and the StoreMovement object are also separate and not kept in step by
        /// this class.
        /// </summary>
        private int _StoreMovementId;
        public int StoreMovementId
        {
            get { return _StoreMovementId; }
            set { SetProperty(ref _StoreMovementId, value); }
        }

        private DateTime _MovementDateTime;
        public DateTime MovementDateTime
        {
            get { return _MovementDateTime; }
            set { SetProperty(ref _MovementDateTime, value); }
        }

        /// <summary>
        /// Not nullable, so an unset value reads as zero.
        /// </summary>
        private decimal _MovementValue;
        public decimal MovementValue
        {
            get { return _MovementValue; }
            set { SetProperty(ref _MovementValue, value); }
        }

        /// <summary>
        /// Cancel and CancelDateTime are stored independently; setting one does not set the other.
        /// </summary>
        private bool _Cancel;
        public bool Cancel
        {
            get { return _Cancel; }
            set { SetProperty(ref _Cancel, value); }
        }

        private DateTime? _CancelDateTime;
        public DateTime? CancelDateTime
        {
            get { return _CancelDateTime; }
            set { SetProperty(ref _CancelDateTime, value); }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }

        /// <summary>
        /// Neither link carries JsonIgnore, so both are serialized with the movement when they are
        /// filled.
        /// </summary>
        private StoreMovementResult _StoreMovement;
        public StoreMovementResult StoreMovement
        {
            get { return _StoreMovement; }
            set { SetProperty(ref _StoreMovement, value); }
        }
        
        private TerminalMovementTypeResult _TerminalMovementType;
        public TerminalMovementTypeResult TerminalMovementType
        {
            get { return _TerminalMovementType; }
            set { SetProperty(ref _TerminalMovementType, value); }
        }

        /// <summary>
        /// Plain flag set by whoever fills the object; nothing here derives it from Cancel or other
        /// fields.
        /// </summary>
        private bool _IsOpen;
        public bool IsOpen
        {
            get { return _IsOpen; }
            set { SetProperty(ref _IsOpen, value); }
        }


        #endregion Attributes and Properties

        #region Methods

        #endregion Methods
    }
}
