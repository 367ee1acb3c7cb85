/*
 * Terminal setup request naming the store terminal and the manager, both ints stored through
 * SetProperty.
 */
namespace Galritec.Model
{
    public class SetupTerminalRequest : GalritecApiResult
    {
        /// <summary>
        /// Both ids default to zero until they are assigned.
        /// </summary>
        private int _StoreTerminalId;
        private int _ManagerId;

        public int StoreTerminalId
        {
            get { return _StoreTerminalId; }
            set
            {
                this.SetProperty<int>(ref _StoreTerminalId, value, "StoreTerminalId");
            }
        }

        public int ManagerId
        {
            get { return _ManagerId; }
            set
            {
                this.SetProperty<int>(ref _ManagerId, value, "ManagerId");
            }
        }
    }
}
