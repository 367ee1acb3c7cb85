/*
 * Wraps a list of terminal movement types in an auto-property, so replacing the list does not go
 * through SetProperty. The constructor creates the list empty, so TerminalList is not null right
 * after construction.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    public class TerminalMovementTypeListResult : GalritecApiResult
    {
        #region Members

        public ObservableCollection<TerminalMovementTypeResult> TerminalList { get; set; }
        #endregion Members

        #region Methods

        public TerminalMovementTypeListResult()
        {
            TerminalList = new ObservableCollection<TerminalMovementTypeResult>();
        }

        #endregion Methods
    }
}
