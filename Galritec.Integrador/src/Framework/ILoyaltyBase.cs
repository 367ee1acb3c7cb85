/*
 * Contract for loyalty uploads of customers, products, sales and inventory, each chosen by flags
 * and optional price table names, with a preview switch that defaults to false. Execute lets
 * Quartz run it as a job, and ProcessResult exposes the collected errors.
 */
using System.Collections.Generic;
using Quartz;

namespace Galritec.Integrador.Framework
{
    public interface ILoyaltyBase
    {
        void UploadCustomer(bool downloadCustomerUpdate, bool preview = false);
        void UploadProduct(bool uploadProduct, bool uploadStore, bool uploadSalesman, List<string> categories,
            string imagePath, string imageMovePath, bool uploadEcommerceData, string ecommercePriceTable, bool preview = false);
        void UploadSale(byte saleMonths, bool updateSalePoints, bool preview = false);
        void UploadInventory(bool uploadSalePrice, string salePriceTable, bool uploadOriginalPrice, string originalPriceTable,
            bool uploadCostPrice, string costPriceTable, bool uploadInventory, bool preview = false);
        void Execute(IJobExecutionContext context);
        ProcessErrorResult ProcessResult();
    }
}
