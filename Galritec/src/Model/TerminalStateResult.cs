/*
 * Describes a terminal's state: the current movement id, an open flag and open time, store-opened
 * flags and the linked store movement. Every setter goes through SetProperty with a ref to its
 * field rather than assigning it directly, so each change follows that base method's logic.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class TerminalStateResult : GalritecApiResult
    {

        private int _CurrentTerminalMovementId;
        public int CurrentTerminalMovementId
		{
            get { return _CurrentTerminalMovementId; }
            set { SetProperty(ref _CurrentTerminalMovementId, value); }
        }

        /// <summary>
        /// IsOpen, StoreOpened, StoreOpenedToday, HasOpened and HasLastOpened are independent
        /// flags. Nothing here keeps them consistent with each other or with OpenDateTime.
        /// </summary>
        private bool _IsOpen;
        public bool IsOpen
		{
            get { return _IsOpen; }
            set { SetProperty(ref _IsOpen, value); }
        }

        /// <summary>
        /// OpenDateTime is not nullable and reads DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _OpenDateTime;
        public DateTime OpenDateTime
		{
            get { return _OpenDateTime; }
            set { SetProperty(ref _OpenDateTime, value); }
        }

        private bool _StoreOpened;
        public bool StoreOpened
		{
            get { return _StoreOpened; }
            set { SetProperty(ref _StoreOpened, value); }
        }

        private bool _StoreOpenedToday;
        public bool StoreOpenedToday
		{
            get { return _StoreOpenedToday; }
            set { SetProperty(ref _StoreOpenedToday, value); }
        }

        private bool _HasOpened;
        public bool HasOpened
		{
            get { return _HasOpened; }
            set { SetProperty(ref _HasOpened, value); }
        }

        private bool _HasLastOpened;
        public bool HasLastOpened
		{
            get { return _HasLastOpened; }
            set { SetProperty(ref _HasLastOpened, value); }
        }

        private StoreMovementResult _StoreMovement;
        public StoreMovementResult StoreMovement
		{
            get { return _StoreMovement; }
            set { SetProperty(ref _StoreMovement, value); }
        }
	}
}
