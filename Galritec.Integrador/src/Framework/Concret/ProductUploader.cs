/*
 * Product upload: the base load type is set to Product, and image handling is added around the
 * shared workflow. In non-preview extraction the image files are loaded and their processing list
 * is written to ProcessImage.csv. When sending, the base files go first and then the images, and
 * image errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Galritec.Cloud.Model;
using Galritec.Model;

namespace Galritec.Integrador.Framework.Concret
{
    internal class ProductUploader : AbstractUploader
    {
        private readonly string imagePath;
        private readonly string imageMovePath;

        public ProductUploader(SyncBase syncBase, string imagePath, string imageMovePath)
            : base(syncBase)
        {
            _loadType = TenantLoadTypeEnum.Product;
            this.imagePath = imagePath;
            this.imageMovePath = imageMovePath;
        }

        /// <summary>
        /// Images are sent only when an image path is configured, and only after the base send has
        /// finished.
        /// </summary>
        protected override void SendFiles()
        {
            base.SendFiles();
            try
            {
                if (!string.IsNullOrWhiteSpace(imagePath))
                    _sync.SendImage(imagePath, imageMovePath, StartTime);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so an image failure does not fail the
                // product upload.
                TrackingLog.SaveLog(_sync.ManagerUser, $"Erro processar imagens:{ex.GetCompleteExceptionMessage()} ");
            }
        }

        /// <summary>
        /// Returns the base extraction results unchanged. Image extraction only adds a CSV file to
        /// the working folder.
        /// </summary>
        protected override IList<ExtractionResult> ExtractAll(bool isPreview, ExtractionParameter parameter)
        {
            IList<ExtractionResult> extractionResultList = base.ExtractAll(isPreview, parameter);
            //extract imagens
            if (!isPreview)
            {
                try
                {
                    _sync.LoadImagesFile(imagePath, imageMovePath, true, StartTime);

                    // Turns the sync's ProcessImage collection into a table so it can be dumped to
                    // CSV like the other extractions.
                    DataTable dtImages = Util.ConvertToDataTable(_sync.ProcessImage, 0);
                    int imgRows = SqlTableDumper.DumpTableToFile(new DataTableReader(dtImages), $@"{_sync._WorkingFolder}\{"ProcessImage.csv"}");
                }
                catch (Exception extractDataException)
                {
                    TrackingLog.SaveLog(_sync.ManagerUser, "Erro LoadImagesFile this.SendFile x21: " + extractDataException.GetCompleteExceptionMessage(), true);
                }
            }
            return extractionResultList;
        }
    }
}
