/*
 * Pairs an integer Value with a Text, both supplied through its only constructor.
 */
namespace Galritec.Model.PosModel.Sale
{
    public class SaleStatus
    {
        public SaleStatus(int pValue, string pText)
        {
            this.Value = pValue;
            this.Text = pText;
        }
        public string Text { get; set; }
        public int Value { get; set; }
    }
}
