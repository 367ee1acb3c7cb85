namespace Galritec.Integrador.Config.Model.VO
{
    using Galritec.Integrador.Config.Model.Sale.Analytical;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Classe que representa a camada value object
    /// para sales analytical.
    /// </summary>
    public class SaleAnalyticalVo
    {
        /// <summary>
        /// Representa o texto que a venda existe apenas no zenratix.
        /// </summary>
        private const string ExistsZenratixMessage = "Venda existe no Zenratix e não existe no ERP.";

        /// <summary>
        /// Representa o texto que a venda existe apenas no ERP.
        /// </summary>
        private const string ExistsErpMessage = "Venda existe no ERP e não existe no Zenratix";

        /// <summary>
        /// Representa o texto que a venda existe através de uma comparação de diferença.
        /// </summary>
        private const string ExistsDifferenceErp = "Venda com diferença entre ERP e Zenratix";
        /// <summary>
        /// Representa o texto que a venda existe através de uma comparação de diferença.
        /// </summary>
        private const string ExistsDifferenceZenratix = "Venda com diferença entre Zenratix e ERP";

        /// <summary>
        /// Representa o texto de pagamento.
        /// </summary>
        private const string PaymentSaleDifferenceErp = "Venda com diferença entre valor pago e valor total";

        /// <summary>
        /// Representa a descrição do tipo ERP.
        /// </summary>
        private const string TypeErp = "ERP";

        /// <summary>
        /// Representa a descrição do tipo ERP Expansão.
        /// </summary>
        private const string TypeErpExpand = "ERP +";

        /// <summary>
        /// Representa a descrição do tipo Zenratix.
        /// </summary>
        private const string TypeZenratix = "Zenratix";

        /// <summary>
        /// Método construtor padrão.
        /// </summary>
        /// <param name="bdResult">Seleção de banco de dados.</param>
        /// <param name="apiResult">Seleção da api do zenratix.</param>
        public SaleAnalyticalVo(List<SaleAnalyticalBdResult> bdResult, List<SaleAnalyticalApiResult> apiResult)
        {
            // A null list is replaced with an empty one so the Exists calls inside CompareResult
            // never run against null. With both lists empty the result is an empty list.
            this.erpResult = bdResult ?? new List<SaleAnalyticalBdResult>();
            this.zenratixResult = apiResult ?? new List<SaleAnalyticalApiResult>();
        }

        /// <summary>
        /// Recupera ou modifica o campo de vendas ERP.
        /// </summary>
        private List<SaleAnalyticalBdResult> erpResult { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo de vendas do Zenratix.
        /// </summary>
        private List<SaleAnalyticalApiResult> zenratixResult { get; set; }

        /// <summary>
        /// Recupera o resultado da comparação analítica.
        /// </summary>
        public List<SaleAnalyticalCompareResult> CompareResult
        {
            // The result is rebuilt on every read, so repeated reads repeat all the nested scans.
            // Each scan is about ERP count times Zenratix count comparisons.
            get
            {
                var result = new List<SaleAnalyticalCompareResult>();

                #region Zenratix

                // The key is store code, sale date and sale number. SaleDate is a nullable
                // DateTime, so the times must match exactly and two null dates count as equal.
                // Zenratix sales are listed here whatever their cancel state.
                var zenratixSalesNotExit = this.zenratixResult?.Where(y => !this.erpResult.Exists(x =>
                        y.StoreCode == x.StoreCode &&
                        y.SaleDate == x.SaleDate &&
                        x.SaleNumber == y.SaleNumber))
                    .Select(z => new SaleAnalyticalCompareResult
                    {
                        Type = TypeZenratix,
                        SaleNumber = z.SaleNumber,
                        SaleDate = z.SaleDate,
                        StoreCode = z.StoreCode,
                        TotalQuantitySale = z.TotalQuantitySale,
                        SubTotalSale = z.SubTotalSale,
                        TotalSale = z.TotalSale,
                        TotalQuantityDevol = z.TotalQuantityDevol,
                        TotalDevol = z.TotalDevol,
                        Confirmed = z.Confirmed ? 1 : 0,
                        Pending = z.Pending ? 1 : 0,
                        Cancel = z.Cancel ? 1 : 0,
                        Message = ExistsZenratixMessage,
                    })
                    .ToList() ?? new List<SaleAnalyticalCompareResult>();

                if (zenratixSalesNotExit.Any())
                {
                    result.AddRange(zenratixSalesNotExit);
                }

                #endregion

                #region Erp

                // Cancelled ERP sales are skipped only in this step. A cancelled ERP sale with no
                // Zenratix counterpart is therefore not reported as missing.
                var erpSalesNotExit = erpResult?.Where(erp => !erp.Cancel && !this.zenratixResult.Exists(rs =>
                                erp.StoreCode == rs.StoreCode &&
                                erp.SaleDate == rs.SaleDate &&
                                rs.SaleNumber == erp.SaleNumber))
                            .Select(z => new SaleAnalyticalCompareResult
                            {
                                Type = TypeErp,
                                SaleNumber = z.SaleNumber,
                                SaleDate = z.SaleDate,
                                StoreCode = z.StoreCode,
                                TotalQuantitySale = z.TotalQuantitySale,
                                SubTotalSale = z.SubTotalSale,
                                TotalSale = z.TotalSale,
                                TotalQuantityDevol = z.TotalQuantityDevol,
                                TotalDevol = z.TotalDevol,
                                Confirmed = null,
                                Pending = null,
                                Cancel = null,
                                Message = ExistsErpMessage
                            })
                            .ToList() ?? new List<SaleAnalyticalCompareResult>();

                // Confirmed, Pending and Cancel stay null for ERP rows because the ERP source has
                // no such flags. A Zenratix row always gets 0 or 1.
                if (erpSalesNotExit.Any())
                {
                    result.AddRange(erpSalesNotExit);
                }

                #endregion

                #region Erp x Zenratix

                // Vendas do ERP com diferenças
                var erpSalesDiff = erpResult?.Where(erp => this.zenratixResult.Exists(rs =>
                            erp.StoreCode == rs.StoreCode &&
                            erp.SaleDate == rs.SaleDate &&
                            rs.SaleNumber == erp.SaleNumber &&
                            rs.TotalSale != erp.TotalSale))
                        .Select(z => new SaleAnalyticalCompareResult
                        {
                            Type = TypeErp,
                            SaleNumber = z.SaleNumber,
                            SaleDate = z.SaleDate,
                            StoreCode = z.StoreCode,
                            TotalQuantitySale = z.TotalQuantitySale,
                            SubTotalSale = z.SubTotalSale,
                            TotalSale = z.TotalSale,
                            TotalQuantityDevol = z.TotalQuantityDevol,
                            TotalDevol = z.TotalDevol,
                            Confirmed = null,
                            Pending = null,
                            Cancel = null,
                            Message = ExistsDifferenceErp
                        })
                        .ToList() ?? new List<SaleAnalyticalCompareResult>();

                // This step has no cancel filter, so cancelled ERP sales whose total differs still
                // appear. A sale that also fails the payment check is listed once under each
                // message.
                if (erpSalesDiff.Any())
                {
                    result.AddRange(erpSalesDiff);
                }

                // Vendas do ERP – Expansão com diferenças (entre Pago e Total da venda)
                var erpSalesExpandDiff = erpResult?.Where(erp => this.zenratixResult.Exists(rs =>
                            erp.StoreCode == rs.StoreCode &&
                            erp.SaleDate == rs.SaleDate &&
                            rs.SaleNumber == erp.SaleNumber &&
                            erp.ValorPago != erp.ValorVendaBruta - erp.Desconto - erp.ValorTroca - erp.DescontoPgto))
                        .Select(z => new SaleAnalyticalCompareResult
                        {
                            Type = TypeErpExpand,
                            SaleNumber = z.SaleNumber,
                            SaleDate = z.SaleDate,
                            StoreCode = z.StoreCode,
                            TotalQuantitySale = z.TotalQuantitySale,
                            SubTotalSale = z.SubTotalSale,
                            TotalSale = z.TotalSale,
                            TotalQuantityDevol = z.TotalQuantityDevol,
                            TotalDevol = z.TotalDevol,
                            Confirmed = null,
                            Pending = null,
                            Cancel = null,
                            Message = PaymentSaleDifferenceErp
                        })
                        .ToList() ?? new List<SaleAnalyticalCompareResult>();

                if (erpSalesExpandDiff.Any())
                {
                    // The payment check uses only ERP fields. The Zenratix match just limits it to
                    // sales present on both sides. Example: 100 gross minus 10 discount, 5
                    // exchange and 2 payment discount gives 83, so a ValorPago of 83 is not
                    // reported and any other value is.
                    result.AddRange(erpSalesExpandDiff);
                }

                //Vendas do Zenratix com diferenças
                var zenratixSalesDiff = this.zenratixResult?.Where(y => erpSalesDiff.Exists(x =>
                            y.StoreCode == x.StoreCode &&
                            y.SaleDate == x.SaleDate &&
                            x.SaleNumber == y.SaleNumber))
                        .Select(z => new SaleAnalyticalCompareResult
                        {
                            Type = TypeZenratix,
                            SaleNumber = z.SaleNumber,
                            SaleDate = z.SaleDate,
                            StoreCode = z.StoreCode,
                            TotalQuantitySale = z.TotalQuantitySale,
                            SubTotalSale = z.SubTotalSale,
                            TotalSale = z.TotalSale,
                            TotalQuantityDevol = z.TotalQuantityDevol,
                            TotalDevol = z.TotalDevol,
                            Confirmed = z.Confirmed ? 1 : 0,
                            Pending = z.Pending ? 1 : 0,
                            Cancel = z.Cancel ? 1 : 0,
                            Message = ExistsDifferenceZenratix,
                        })
                        .ToList() ?? new List<SaleAnalyticalCompareResult>();

                // This step must run after erpSalesDiff is built because it pairs each Zenratix sale
                // with a differing ERP row. If two ERP rows share a key, the Zenratix row is still
                // added only once, since Exists stops at the first match.
                if (zenratixSalesDiff.Any())
                {
                    result.AddRange(zenratixSalesDiff);
                }

                #endregion

                return result;
            }
        }
    }
}
