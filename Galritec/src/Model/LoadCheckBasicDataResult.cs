using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// Carregamento de dados
    /// </summary>
    public class LoadCheckBasicDataResult : GalritecApiResult
    {
        /// <summary>
        /// The user list starts empty, so a result with no users carries an empty list rather than
        /// null.
        /// </summary>
        public LoadCheckBasicDataResult() : base()
        {
            LoadTenantUser = new List<LoadTenantUserResult>();
        }

        /// <summary>
        /// Se a rede já esta carregada
        /// </summary>
        public bool IsNetworkLoaded { get; set; }

        /// <summary>
        /// Se a empresa já esta carregada
        /// </summary>
        public bool IsCompanyLoaded { get; set; }

        /// <summary>
        /// Se o tipo de filial já esta carregada
        /// </summary>
        public bool IsBranchTypeLoaded { get; set; }

        /// <summary>
        /// Ser a tabela de preço já está carregada
        /// </summary>
        public bool IsTablePriceLoaded { get; set; }

        /// <summary>
        /// Se o vinculo dos tipos de filiais já estão carregados
        /// </summary>
        public bool TenantBranchTypeLinked { get; set; }

        /// <summary>
        /// Data da última alteração da rede
        /// </summary>
        public DateTime? NetworkChangedDate { get; set; }

        /// <summary>
        /// Data da última alteração da empresa
        /// </summary>
        public DateTime? CompanyChangedDate { get; set; }

        /// <summary>
        /// Data da última alteração do tipo de filial
        /// </summary>
        public DateTime? BranchTypeChangedDate { get; set; }

        /// <summary>
        /// Data da última alteração tebela de preço
        /// </summary>
        public DateTime? TablePriceChangedDate { get; set; }

        /// <summary>
        /// Never null after construction unless reassigned. The nullable changed-date fields are
        /// separate from the loaded flags: null only means no date is held.
        /// </summary>
        public List<LoadTenantUserResult> LoadTenantUser { get; set; }
    }
}
