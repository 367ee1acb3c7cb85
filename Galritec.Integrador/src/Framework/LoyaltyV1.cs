/*
 * Builds and runs the loyalty uploads of one user. Each Upload method creates one uploader, adds
 * extractors in a fixed order according to its flags, and calls Handle once. UploadCustomer can
 * then also run a StatsManager download. Execute is the Quartz entry point: it loads the user's
 * settings from the IdUser job data and strips the id from the job key name to choose the upload.
 * It then calls that method with the user's flags. Errors go into the shared ProcessErrorResult,
 * which ProcessResult returns, and do not leave Execute.
 */
using System;
using System.Collections.Generic;
using Galritec.Integrador.Framework.Concret;
using Galritec.Integrador.Framework.Concret.V1;
using Galritec.Model;
using Quartz;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// The loyalty uploads of one user: each upload composes its uploader with the extractors the
    /// flags ask for. Execute runs the one named by the Quartz job key with the user's settings.
    /// </summary>
    public class LoyaltyV1 : SyncBase, ILoyaltyBase
    {
        /// <summary>
        /// Uploads the customers; with downloadCustomerUpdate the customers changed in the cloud
        /// are then downloaded into the ERP.
        /// </summary>
        public void UploadCustomer(bool downloadCustomerUpdate, bool preview = false)
        {
            // The upload runs in full first, and the cloud download below starts only after Handle
            // returns, so an exception in the upload skips the download.
            var uploader = new CustomerUploader(this);
            uploader.AddExtractor(new CustomerExtractor());
            uploader.Handle(preview);

            if (downloadCustomerUpdate)
            {
                var logger = LogAppender.GetLog(ManagerUser);
                // Unlike the statistics downloads, this manager is tied to the Customer load type.
                // The same logger instance goes to the downloader, so both write to one log.
                var manager = new StatsManager<LoyaltyV1>(logger, Client, this, TenantLoadTypeEnum.Customer);
                manager.AddComponent(new CustomerDownloader(ManagerUser, logger, Client));
                manager.InitSync();
                manager.GetDataAndLoad();
            }
        }

        public void UploadProduct(bool uploadProduct, bool uploadStore, bool uploadSalesman, List<string> categories,
            string imagePath, string imageMovePath, bool uploadEcommerceData, string ecommercePriceTable, bool preview = false)
        {
            // The uploader is always built and handled, even when all three flags are false and it
            // has no extractors. Execute passes empty image paths when image sending is off.
            var uploader = new ProductUploader(this, imagePath, imageMovePath);
            if (uploadProduct)
            {
                // uploadEcommerceData goes to the product and barcode extractors and also adds the
                // e-commerce category extractor. Execute sets it when the e-commerce price table
                // has a non-blank value.
                uploader.AddExtractor(new ProductExtractor(categories, uploadEcommerceData));
                uploader.AddExtractor(new BarcodeExtractor(uploadEcommerceData, ecommercePriceTable));
                uploader.AddExtractor(new ProductVariationExtractor());
                uploader.AddExtractor(new CategoryExtractor(preview, categories));
                if (uploadEcommerceData)
                    uploader.AddExtractor(new EcommerceProductCategoryExtractor());
            }
            if (uploadStore)
            {
                uploader.AddExtractor(new StoreExtractor());
                uploader.AddExtractor(new SalesGoalExtractor());
            }
            if (uploadSalesman)
                uploader.AddExtractor(new SalesmanExtractor());
            uploader.Handle(preview);
        }

        public void UploadSale(byte saleMonths, bool updateSalePoints, bool preview = false)
        {
            // saleMonths is a byte, so it ranges from 0 to 255. It and updateSalePoints go to all
            // four sale extractors, while the category extractor takes neither.
            var uploader = new SaleUploader(this, updateSalePoints);
            uploader.AddExtractor(new SaleExtractor(saleMonths, updateSalePoints));
            uploader.AddExtractor(new SaleItemExtractor(saleMonths, updateSalePoints));
            uploader.AddExtractor(new SalePaymentExtractor(saleMonths, updateSalePoints));
            uploader.AddExtractor(new SaleItemSalesmanExtractor(saleMonths, updateSalePoints));
            uploader.AddExtractor(new SaleCategoryExtractor());
            uploader.Handle(preview);
        }

        public void UploadInventory(bool uploadSalePrice, string salePriceTable, bool uploadOriginalPrice, string originalPriceTable,
            bool uploadCostPrice, string costPriceTable, bool uploadInventory, bool preview = false)
        {
            // Each flag adds one extractor with its own price table name. Execute reads the tables
            // through ?.Value, so an unset table reaches its extractor as null.
            var uploader = new InventoryUploader(this);
            if (uploadSalePrice)
                uploader.AddExtractor(new SalePriceExtractor(salePriceTable));
            if (uploadOriginalPrice)
                uploader.AddExtractor(new OriginalPriceExtractor(originalPriceTable));
            if (uploadCostPrice)
                uploader.AddExtractor(new CostPriceExtractor(costPriceTable));
            if (uploadInventory)
                uploader.AddExtractor(new ProductInventoryExtractor());
            uploader.Handle(preview);
        }

        public void Execute(IJobExecutionContext context)
        {
            try
            {
                LoadSettingsManagerUserById(context.JobDetail.JobDataMap.GetInt("IdUser"));
                // The job key name is the upload name with the user's id in it: for IdUser 7, the
                // key "Customer7" becomes "Customer". A name that matches no case runs nothing but
                // the two log lines.
                var job = context.JobDetail.Key.Name.Replace(ManagerUser.IdUser.ToString(), string.Empty);
                TrackingLog.SaveLog(ManagerUser, string.Format("Inicio Loyalty metodo Execute: {0}", job), false);
                switch (job)
                {
                    case "Customer":
                        // Customer and Sale are gated here by the user's upload flag. Product and
                        // Inventory always call their method and leave the choice to the
                        // per-extractor flags.
                        if (ManagerUser.UploadCustomer)
                            this.UploadCustomer(ManagerUser.DownloadCustomer);
                        break;
                    case "Product":
                        this.UploadProduct(ManagerUser.UploadProduct, ManagerUser.UploadStore, ManagerUser.UploadSalesman,
                            new List<string> { ManagerUser.Category1, ManagerUser.Category2, ManagerUser.Category3, ManagerUser.Category4, ManagerUser.Category5 },
                            ManagerUser.SendImage ? ManagerUser.SendImagePath : "",
                            ManagerUser.SendImage ? ManagerUser.MoveImagePath : "",
                            !string.IsNullOrWhiteSpace(ManagerUser.EcommercePriceTable?.Value),
                            ManagerUser.EcommercePriceTable?.Value);
                        break;
                    case "Sale":
                        if (ManagerUser.UploadSale)
                            this.UploadSale(ManagerUser.SaleMonths, ManagerUser.UpdateSalePoints);
                        break;
                    case "Inventory":
                        this.UploadInventory(ManagerUser.UploadSalePrice, ManagerUser.SalePriceTable?.Value,
                            ManagerUser.UploadOriginalPrice, ManagerUser.OriginalPriceTable?.Value,
                            ManagerUser.UploadCostPrice, ManagerUser.CostPriceTable?.Value, false);
                        break;
                }
                TrackingLog.SaveLog(ManagerUser, string.Format("Fim Loyalty metodo Execute: {0}", job), false);
            }
            catch (Exception ex)
            {
                // The error is recorded, logged with the full exception chain and raised through
                // OnError, but not rethrown, so Execute returns normally.
                this.ProcessErrorResult.Error.Add(new ProcessMessageResult(string.Format("Error: {0}", ex.Message)));
                TrackingLog.SaveLog(ManagerUser, string.Format("Error:{0}", ex.GetCompleteExceptionMessage()), false);
                OnError(new UnhandledExceptionEventArgs(ex, false));
            }
        }

        /// <summary>
        /// Returns the same list that Execute appends to, so reading it after Execute shows whether
        /// the run failed.
        /// </summary>
        public ProcessErrorResult ProcessResult()
        {
            return this.ProcessErrorResult;
        }
    }
}
