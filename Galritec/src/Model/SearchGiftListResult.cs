/*
 * API result carrying a list of GiftListDTO from a search.
 */
namespace Galritec.Model
{
    public class SearchGiftListResult : Framework.Model.GalritecApiResult
    {
        public System.Collections.Generic.List<GiftListDTO> ListGiftList { get; set; }
    }
}
