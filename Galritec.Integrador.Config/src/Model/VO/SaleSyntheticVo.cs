namespace Galritec.Integrador.Config.Model.VO
{
    using Galritec.Integrador.Config.Model.Sale;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Classe que representa a camada value object
    /// para sales sintética.
    /// </summary>
    public class SaleSyntheticVo
    {
        /// <summary>
        /// Método construtor padrão.
        /// </summary>
        /// <param name="bdresult">Seleção de banco de dados.</param>
        /// <param name="apiresult">Seleção da api do zenratix.</param>
        public SaleSyntheticVo(List<SaleSyntheticBdResult> bdresult, List<SaleSyntheticApiResult> apiresult)
        {
            // Null inputs become empty lists so the Exists and Where calls in CompareResult never
            // run against null.
            this.ERPResult = bdresult ?? new List<SaleSyntheticBdResult>();
            this.ZenratixResult = apiresult ?? new List<SaleSyntheticApiResult>();
        }

        /// <summary>
        /// Recupera ou modifica o campo
        /// de vendas ERP.
        /// </summary>
        private List<SaleSyntheticBdResult> ERPResult { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// de vendas do Zenratix.
        /// </summary>
        private List<SaleSyntheticApiResult> ZenratixResult { get; set; }

        /// <summary>
        /// Recupera o resultado da comparação sintética.
        /// </summary>
        public List<SaleSyntheticCompareResult> CompareResult
        {
            get
            {
                var result = new List<SaleSyntheticCompareResult>();

                // Store/day pairs present in Zenratix but absent from the ERP are added with only
                // the date and store filled. Totals and Message are left at their defaults.
                var zenratixExistsErp = ZenratixResult?.Where(y => !ERPResult.Exists(
                            x => y.StoreCode == x.StoresCode &&
                            y.SaleDate == x.SaleDate))
                        .Select(z => new SaleSyntheticCompareResult
                        {
                            SaleDate = z.SaleDate,
                            StoresCode = z.StoreCode,
                        })
                        .ToList() ?? new List<SaleSyntheticCompareResult>();

                if (zenratixExistsErp.Any())
                {
                    result.AddRange(zenratixExistsErp);
                }

                foreach (var saleErp in ERPResult)
                {
                    var zenratixSale = ZenratixResult.Where(rs => rs.StoreCode == saleErp.StoresCode && rs.SaleDate == saleErp.SaleDate);

                    // An ERP day with no Zenratix entry is added here. It falls through to the total
                    // check, which finds nothing in the empty set, so it is not added twice.
                    if (!zenratixSale.Any())
                    {
                        result.Add(new SaleSyntheticCompareResult { SaleDate = saleErp.SaleDate, StoresCode = saleErp.StoresCode });
                    }

                    var total = zenratixSale.Where(y => y.TotalSale != saleErp.TotalSale);

                    // One entry is added per ERP row, not one per differing Zenratix row. Duplicate
                    // ERP rows for the same store and day each add their own entry.
                    if (total.Any())
                    {
                        result.Add(new SaleSyntheticCompareResult { StoresCode = saleErp.StoresCode, SaleDate = saleErp.SaleDate });
                    }

                }

                return result;
            }
        }
    }
}
