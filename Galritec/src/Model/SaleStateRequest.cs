/*
 * Request pairing a sale id with a SaleStateEnum value, both stored through SetProperty.
 */
namespace Galritec.Model
{
    public class SaleStateRequest : GalritecApiResult
    {
        /// <summary>
        /// SaleId is a long, matching SaleStateResult rather than the int PreSaleId.
        /// </summary>
        private long _SaleId;
        public long SaleId
        {
            get { return _SaleId; }
            set
            {
                this.SetProperty<long>(ref _SaleId, value, "SaleId");
            }
        }

        private SaleStateEnum _State;
        public SaleStateEnum State
        {
            get { return _State; }
            set
            {
                this.SetProperty<SaleStateEnum>(ref _State, value, "State");
            }
        }
    }
}
