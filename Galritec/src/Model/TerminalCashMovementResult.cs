/*
 * Bindable snapshot of a cash terminal's session: open, closed and store-closed flags, the current
 * movement id, operator and manager, balances and launch totals, the opening date, the linked
 * store movement, and lists of movement history and movement types. Each private field sits right
 * above its property, and every setter goes through the inherited SetProperty. The constructor
 * creates both lists empty so they can be filled at once.
 */
using System;
using System.Collections.ObjectModel;
namespace Galritec.Model
{
    public class TerminalCashMovementResult : GalritecApiResult
    {
        #region Attributes and Properties

        /// <summary>
        /// Opened and Closed are stored as separate flags; this class does not keep them consistent
        /// with each other.
        /// </summary>
        private bool _Opened;
        public bool Opened
        {
            get { return _Opened; }
            set { SetProperty(ref _Opened, value); }
        }

        private bool _Closed;
        public bool Closed
        {
            get { return _Closed; }
            set { SetProperty(ref _Closed, value); }
        }

        private int _TerminalMovementId;
        public int TerminalMovementId
        {
            get { return _TerminalMovementId; }
            set { SetProperty(ref _TerminalMovementId, value); }
        }

        private bool _StoreClosed;
        public bool StoreClosed
        {
            get { return _StoreClosed; }
            set { SetProperty(ref _StoreClosed, value); }
        }

        /// <summary>
        /// Plain flag set by whoever fills the object; nothing here derives it from the history
        /// list.
        /// </summary>
        private bool _HasLastOpened;
        public bool HasLastOpened
        {
            get { return _HasLastOpened; }
            set { SetProperty(ref _HasLastOpened, value); }
        }


        /// <summary>
        /// Operator and Manager are full EmployeeResult objects here, unlike the plain name strings
        /// in TerminalMovementHistoryResult.
        /// </summary>
        private EmployeeResult _Operator;
        public EmployeeResult Operator
        {
            get { return _Operator; }
            set { SetProperty(ref _Operator, value); }
        }


        /// <summary>
        /// Balance and the opening and launch totals are decimal?, so a missing amount stays null
        /// instead of reading as zero; code that adds them must treat null on its own.
        /// </summary>
        private decimal? _Balance;
        public decimal? Balance
        {
            get { return _Balance; }
            set { SetProperty(ref _Balance, value); }
        }


        private decimal? _LastOpeningBalance;
        public decimal? LastOpeningBalance
        {
            get { return _LastOpeningBalance; }
            set { SetProperty(ref _LastOpeningBalance, value); }
        }


        /// <summary>
        /// Nothing here computes Balance from LastOpeningBalance and the two launch totals; each is
        /// set on its own.
        /// </summary>
        private decimal? _TotalInputLaunch;
        public decimal? TotalInputLaunch
        {
            get { return _TotalInputLaunch; }
            set { SetProperty(ref _TotalInputLaunch, value); }
        }


        private decimal? _TotalOutputLaunch;
        public decimal? TotalOutputLaunch
        {
            get { return _TotalOutputLaunch; }
            set { SetProperty(ref _TotalOutputLaunch, value); }
        }


        /// <summary>
        /// DateOpening is not nullable, so a terminal that was never opened reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DateOpening;
        public DateTime DateOpening
        {
            get { return _DateOpening; }
            set { SetProperty(ref _DateOpening, value); }
        }


        private EmployeeResult _Manager;
        public EmployeeResult Manager
        {
            get { return _Manager; }
            set { SetProperty(ref _Manager, value); }
        }


        private StoreMovementResult _StoreMovement;
        public StoreMovementResult StoreMovement
        {
            get { return _StoreMovement; }
            set { SetProperty(ref _StoreMovement, value); }
        }

        /// <summary>
        /// Only replacing the whole list goes through SetProperty; adding or removing rows is
        /// signalled by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<TerminalMovementHistoryResult> _TerminalMovementHistory;
        public ObservableCollection<TerminalMovementHistoryResult> TerminalMovementHistory
        {
            get { return _TerminalMovementHistory; }
            set { SetProperty(ref _TerminalMovementHistory, value); }
        }

        private ObservableCollection<TerminalMovementTypeResult> _TerminalMovementType;
        public ObservableCollection<TerminalMovementTypeResult> TerminalMovementType
        {
            get { return _TerminalMovementType; }
            set { SetProperty(ref _TerminalMovementType, value); }
        }

        #endregion Attributes and Properties

        #region Methods
        /// <summary>
        /// Both lists are created through their properties, so they start empty and non-null, while
        /// the flags stay false and the nullable amounts stay null.
        /// </summary>
        public TerminalCashMovementResult()
        {
            this.TerminalMovementHistory = new ObservableCollection<TerminalMovementHistoryResult>();
            this.TerminalMovementType = new ObservableCollection<TerminalMovementTypeResult>();
        }
        #endregion Methods

    }
}
