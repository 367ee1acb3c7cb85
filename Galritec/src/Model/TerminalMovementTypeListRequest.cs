/*
 * Request shape holding only a StoreId, which defaults to zero when not set.
 */
namespace Galritec.Model
{
    public class TerminalMovementTypeListRequest : GalritecApiResult
    {
        #region Members

        public int StoreId { get; set; }
        #endregion
    }
}
