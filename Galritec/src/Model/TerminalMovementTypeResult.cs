/*
 * Result-side description of one terminal movement type: id, enum kind, code, description, an
 * inactive flag, and the movements of that type. Each movement's TerminalMovementType property can
 * point back to an object of this class, so the two form a two-way link. Every setter passes its
 * field to the inherited SetProperty.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class TerminalMovementTypeResult : GalritecApiResult
    {
        #region Members

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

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
        /// Defaults to false when not supplied.
        /// </summary>
        private bool _Inactive;
        public bool Inactive
        {
            get { return _Inactive; }
            set { SetProperty(ref _Inactive, value); }
        }

        /// <summary>
        /// Nothing creates this collection, so it stays null until assigned, unlike
        /// TerminalMovementTypeListResult, which creates its list up front.
        /// </summary>
        private ObservableCollection<TerminalMovementResult> _TerminalMovement;
        public ObservableCollection<TerminalMovementResult> TerminalMovement
        {
            get { return _TerminalMovement; }
            set { SetProperty(ref _TerminalMovement, value); }
        }

        #endregion Members
    }
}
