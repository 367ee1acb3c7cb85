/*
 * Request-side description of one terminal movement type: id, enum kind, code, description, an
 * inactive flag, and the movements of that type as request objects. It mirrors
 * TerminalMovementTypeResult field for field, except that its nested list holds
 * TerminalMovementRequest items. Every setter routes through the inherited SetProperty.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class TerminalMovementTypeRequest : GalritecApiResult
    {
        #region Members

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        /// <summary>
        /// MovementTypeEnum defaults to its zero value when the property is never set.
        /// </summary>
        private MovementTypeEnum _MovementType;
        public MovementTypeEnum MovementType
        {
            get { return _MovementType; }
            set { SetProperty(ref _MovementType, value); }
        }

        private string _Code;
        public string Code
        {
            get { return _Code; }
            set { SetProperty(ref _Code, value); }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }

        /// <summary>
        /// Inactive defaults to false, so a type counts as active unless this flag is set.
        /// </summary>
        private bool _Inactive;
        public bool Inactive
        {
            get { return _Inactive; }
            set { SetProperty(ref _Inactive, value); }
        }

        /// <summary>
        /// No constructor creates this list, so it is null until assigned; add to it only after
        /// creating it.
        /// </summary>
        private ObservableCollection<TerminalMovementRequest> _TerminalMovement;
        public ObservableCollection<TerminalMovementRequest> TerminalMovement
        {
            get { return _TerminalMovement; }
            set { SetProperty(ref _TerminalMovement, value); }
        }

        #endregion Members

        #region Methods

        #endregion Methods
    }
}
