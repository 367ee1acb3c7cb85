/*
 * Sale upload: the base load type is set to Sale, and an all-or-nothing rule is applied to the
 * sale extractions. If the sale, sale item or sale payment extraction produced no rows, the result
 * list is emptied and the reason is logged. Sending happens only when the row count is positive,
 * and it passes the sale-points flag given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Galritec.Model;

namespace Galritec.Integrador.Framework.Concret
{
    internal class SaleUploader : AbstractUploader
    {
        private bool _updateSalePoints;

        public SaleUploader(SyncBase sync, bool updateSalePoints)
            : base(sync)
        {
            _loadType = TenantLoadTypeEnum.Sale;
            _updateSalePoints = updateSalePoints;
        }

        protected override IList<ExtractionResult> ExtractAll(bool isPreview, ExtractionParameter parameter)
        {
            IList<ExtractionResult> extractionResultList = base.ExtractAll(isPreview, parameter);
            IList<ExtractionResult> extractionSuccessful = CheckIfContainsAllSaleLines(extractionResultList);
            return extractionSuccessful;
        }

        /// <summary>
        /// Returns a copy of every result unless any sale, sale item or sale payment result has
        /// zero or fewer rows, in which case it returns an empty list. For example,
        /// SaleItemExtractor with 0 rows empties the list and logs that type once.
        /// </summary>
        private IList<ExtractionResult> CheckIfContainsAllSaleLines(IList<ExtractionResult> extractionResultList)
        {
            IList<ExtractionResult> result = new List<ExtractionResult>(extractionResultList);
            IList<ExtractionResult> saleExtractors = extractionResultList.Where(
                x => x.ExtractorType.InList(typeof(SaleExtractor), typeof(SaleItemExtractor), typeof(SalePaymentExtractor))).ToList();
            foreach (ExtractionResult saleExtractionResult in saleExtractors)
            {
                if (saleExtractionResult.RowsAffected <= 0)
                {
                    result = new List<ExtractionResult>();
                    _sync.SaveLogTracking($"Não há registros do tipo {saleExtractionResult.ExtractorType}");
                    // Stops at the first empty sale result, so only one log line is written.
                    break;
                }
            }
            return result;
        }

        protected override void SendFiles()
        {
            // rowsExtracted comes from the base uploader. When it is zero, nothing is sent and a
            // log entry is written instead.
            if (rowsExtracted > 0)
            {
                _sync._RowsAffected = rowsExtracted;
                _sync.SendFile((byte)_loadType, _sync.ManagerUser.ClientToken.ClientId, _updateSalePoints);
            }
            else
                _sync.SaveLogTracking($"Não houve dados para extrair do tipo {_loadType.ToString()}");
        }
    }
}
