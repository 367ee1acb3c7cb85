/*
 * Menu entry with a byte Id, used as the selected number, and a display name. As a BaseViewModel,
 * each new item runs the session lookups in its constructor.
 */
using Galritec.Framework;

namespace Galritec.Framework.Message
{
    public class PaymentMenuItem : BaseViewModel
    {
        private byte _Id;
        private string _Name;

        #region Propriedades

        public byte Id { get { return _Id; } set { SetProperty(ref _Id, value); } }

        public string Name { get { return _Name; } set { SetProperty(ref _Name, value); } }
        #endregion
    }
}
