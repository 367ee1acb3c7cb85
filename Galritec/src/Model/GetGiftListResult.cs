/*
 * Gift list result that can hold one GiftListDTO, a list of them, or both, plus a customer
 * document.
 */
using System.Collections.Generic;
using System.Reflection.Emit;

namespace Galritec.Model
{
    public class GetGiftListResult : GalritecApiResult
    {

        public string CustomerDocument { get; set; }

        public GiftListDTO GiftList { get; set; }

        public List<GiftListDTO> ListGiftList { get; set; }

    }
}
