/*
 * One row of terminal movement history: who operated it and who managed it as display strings,
 * when it happened, the movement type name, and totals per payment kind. The constructor sets
 * every total to zero, so a fresh row shows 0 rather than null. Every setter goes through the
 * inherited SetProperty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Galritec.Model
{
    public class TerminalMovementHistoryResult : GalritecApiResult
    {
        #region Attributes and Properties

        /// <summary>
        /// Operator and Manager are plain strings here, not the EmployeeResult objects used in
        /// TerminalCashMovementResult.
        /// </summary>
        private string _Operator;
        public string Operator
        {
            get { return _Operator; }
            set { SetProperty(ref _Operator, value); }
        }

        private string _Manager;
        public string Manager
        {
            get { return _Manager; }
            set { SetProperty(ref _Manager, value); }
        }

        private DateTime _MovementDateTime;
        public DateTime MovementDateTime
        {
            get { return _MovementDateTime; }
            set { SetProperty(ref _MovementDateTime, value); }
        }

        /// <summary>
        /// A display string, unlike the MovementTypeEnum used by the movement type classes.
        /// </summary>
        private string _MovementType;
        public string MovementType
        {
            get { return _MovementType; }
            set { SetProperty(ref _MovementType, value); }
        }

       
        /// <summary>
        /// The per-kind totals are decimal? but begin at zero; null appears only if a caller later
        /// assigns it.
        /// </summary>
        private decimal? _TotalGiftCard;
        public decimal? TotalGiftCard
        {
            get { return _TotalGiftCard; }
            set { SetProperty(ref _TotalGiftCard, value); }
        }


        private decimal? _TotalCard;
        public decimal? TotalCard
        {
            get { return _TotalCard; }
            set { SetProperty(ref _TotalCard, value); }
        }


        private decimal? _TotalChange;
        public decimal? TotalChange
        {
            get { return _TotalChange; }
            set { SetProperty(ref _TotalChange, value); }
        }


        private decimal? _TotalCheck;
        public decimal? TotalCheck
        {
            get { return _TotalCheck; }
            set { SetProperty(ref _TotalCheck, value); }
        }


        private decimal? _TotalMoney;
        public decimal? TotalMoney
        {
            get { return _TotalMoney; }
            set { SetProperty(ref _TotalMoney, value); }
        }


        /// <summary>
        /// TotalValue is stored on its own and is not computed from the per-kind totals above.
        /// </summary>
        private decimal? _TotalValue;
        public decimal? TotalValue
        {
            get { return _TotalValue; }
            set { SetProperty(ref _TotalValue, value); }
        }

        /// <summary>
        /// Not marked JsonIgnore, so the linked movement is serialized along with the row.
        /// </summary>
        private TerminalMovementResult _TerminalMovement;
        public TerminalMovementResult TerminalMovement
        {
            get { return _TerminalMovement; }
            set { SetProperty(ref _TerminalMovement, value); }
        }
        #endregion Attributes and Properties

        #region Methods
        /// <summary>
        /// Each total is set through its property, so all six values pass through SetProperty; a
        /// new row reads, for example, TotalMoney == 0 instead of null.
        /// </summary>
        public TerminalMovementHistoryResult()
        {
            TotalCard = 0;
            TotalChange= 0;
            TotalCheck = 0;
            TotalGiftCard = 0;
            TotalMoney = 0;
            TotalValue = 0;
        }
        #endregion Methods
    }
}
