/*
 * Result that wraps a list of EnumEcommerceItem entries, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class EnumEcommerceResult : GalritecApiResult
    {
        public List<EnumEcommerceItem> Requests { get; set; }
    }
}
