/*
 * Campaign data returned as a GalritecApiResult: Id, optional TenantId, names and descriptions,
 * the Promocode flag and the ProdutosRegra product rules.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class CampanhaPromoCode : GalritecApiResult
    {
        public int Id { get; set; }

        public int? TenantId { get; set; }

        public string NomeCampanha { get; set; }

        public string DescricaoCampanha { get; set; }

        public string DescricaoComercial { get; set; }
        
        public bool Promocode { get; set; }

        public IList<ProdutosRegra> ProdutosRegra { get; set; }
    }
}
