/*
 * Outcome of the payment menu: the chosen number, or a Back or Cancel flag.
 */
namespace Galritec.Framework.Message
{
    public class PaymentMenuResult
    {
        #region Propriedades
        public int SelectedIndex { get; set; }

        public bool Back { get; set; }

        public bool Cancel { get; set; }

        #endregion
    }
}
