/*
 * Result of a promo code lookup, holding a campaign count and a list of CampanhaPromoCode that
 * starts empty.
 */
namespace Galritec.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class ConsultaPromoCodeResult : GalritecApiResult
    {
        public ConsultaPromoCodeResult()
        {
            Campanhas = new List<CampanhaPromoCode>();
        }
        /// <summary>
        /// Set independently; nothing here keeps it equal to Campanhas.Count.
        /// </summary>
        public Int32 QtdeCampanhasPromocode { get; set; }

        public List<CampanhaPromoCode> Campanhas { get; set; }
    }
}
