/*
 * Runs loyalty-program uploads (customers, products, sales, inventory) for one configured user,
 * either through direct calls or as a Quartz job. Each call rebuilds the service client and a
 * version-specific loyalty integrator from ManagerUser and tries to prepare the local database. It
 * then reloads the user's settings by IdUser, delegates, and keeps the integrator's ProcessResult
 * in ProcessErrorResult. Errors are caught and logged rather than passed back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Galritec.Cloud.Model;
using Galritec.ServiceClient;
using Galritec.Shared;
using Quartz;
using static Galritec.Integrador.Framework.VersionIntegrator;
using Newtonsoft.Json;
using System.Threading;

namespace Galritec.Integrador.Framework
{
    public class Loyalty : SyncBase, IJob
    {
        /// <summary>
        /// Replaced on every DefineVersionLoyalty call, which each public method makes first.
        /// </summary>
        protected ILoyaltyBase _loyalty;

        public Loyalty()
        {
            this.ClientToken = new ClientConnectionToken();
            base.ManagerUser = new ManagerUserModel();
        }

        public ClientConnectionToken ClientToken { get; set; }

        protected void DefineVersionLoyalty()
        {
            // ManagerUser's RemoteUrl and ClientToken must be set before this call; a null
            // ClientToken throws here, before the integrator exists.
            base.Client = new GalritecServiceClient(base.ManagerUser.RemoteUrl, base.ManagerUser.ClientToken.RemoteUsername, base.ManagerUser.ClientToken.RemotePassword, base.ManagerUser.ClientToken.ClientId);
            _loyalty = new FactoryIntegrator(ManagerUser, Client).CreateNew<LoyaltyV1>();

            try
            {
                // Errors from CreateDatabase are swallowed, so the work goes on whether or not the
                // database could be prepared.
                base.CreateDatabase((!string.IsNullOrEmpty(this.ConnectionString) ? this.ConnectionString : GetConnectionString()));
            }
            catch
            {
            }
        }

        public void UploadCustomer(bool downloadCustomerUpdate, bool isPreview = false)
        {
            try
            {
                DefineVersionLoyalty();
                // Settings are reloaded only after the client and integrator were built from the
                // ManagerUser values already in memory.
                base.LoadSettingsManagerUserById(ManagerUser.IdUser);

                _loyalty.UploadCustomer(downloadCustomerUpdate, isPreview);
                ProcessErrorResult = _loyalty.ProcessResult();
            }
            catch(Exception ex)
            {                
                // The full exception text is logged against the user, and ProcessErrorResult keeps
                // its earlier value.
                TrackingLog.SaveLog(ManagerUser, ex.ToString(), false);
            }
        }

        public void UploadProduct(bool uploadProduct, bool uploadStore, bool uploadSalesman, List<string> categories, string imagePath, string imageMovePath, bool uploadEcommerceData, string ecommercePriceTable, bool isPreview = false)
        {
            try
            {
                DefineVersionLoyalty();
                base.LoadSettingsManagerUserById(ManagerUser.IdUser);

                _loyalty.UploadProduct(uploadProduct, uploadStore, uploadSalesman, categories, imagePath, imageMovePath, uploadEcommerceData, ecommercePriceTable, isPreview);
                ProcessErrorResult = _loyalty.ProcessResult();
            }
            catch(Exception ex)
            {                
                TrackingLog.SaveLog(ManagerUser, ex.ToString(), false);
            }
        }

        public void UploadSale(byte saleMonths, bool updateSalePoints, bool isPreview = false)
        {
            try
            {
                DefineVersionLoyalty();
                base.LoadSettingsManagerUserById(ManagerUser.IdUser);

                _loyalty.UploadSale(saleMonths, updateSalePoints, isPreview);
                ProcessErrorResult = _loyalty.ProcessResult();
            }
            catch (Exception ex)
            {                
                TrackingLog.SaveLog(ManagerUser, ex.ToString(), false);
            }
        }

        public void UploadInventory(bool uploadSalePrice, string salePriceTable, bool uploadOriginalPrice, string originalPriceTable, bool uploadCostPrice, string costPriceTable, bool uploadInventory, bool isPreview = false)
        {
            try
            {
                // Each preparation step is caught on its own, so the inventory upload is still
                // attempted. If _loyalty was never assigned, the call below throws and the outer
                // catch logs it.
                try
                {
                    DefineVersionLoyalty();
                }
                catch (Exception ex)
                {
                    TrackingLog.SaveLog($"Erro: DefineVersionLoyalty()=>{ex.ToString()}");
                }

                try
                {
                    base.LoadSettingsManagerUserById(ManagerUser.IdUser);
                }
                catch (Exception ex)
                {
                    TrackingLog.SaveLog($"Erro: DefineVersionLoyalty()=>{ex.ToString()}");
                }

                _loyalty.UploadInventory(uploadSalePrice, salePriceTable, uploadOriginalPrice, originalPriceTable, uploadCostPrice, costPriceTable, uploadInventory, isPreview);
                ProcessErrorResult = _loyalty.ProcessResult();
            }
            catch (Exception ex)
            {                
                TrackingLog.SaveLog(ManagerUser, ex.ToString(), false);
            }
        }


        /// <summary>
        /// Quartz 3 entry point: runs Execute and hands Quartz a completed task.
        /// </summary>
        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context)
        {
            Execute(context);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void Execute(IJobExecutionContext context)
        {
            try
            {
                try
                {
                    // Every run waits five seconds on the Quartz worker thread before reading its
                    // job data.
                    Thread.Sleep(5000);

                    int IdUser = 0;
                    JobDataMap dataMap = context.JobDetail.JobDataMap;
                    // IdUser must be a boxed int in the job data; otherwise the cast throws and
                    // the inner catch logs it. _loyalty.Execute still runs afterwards; if this
                    // instance's _loyalty is still null, that call fails and is logged too.
                    IdUser = (int)dataMap.Get("IdUser");

                    var key = Settings.Get(RegisterWindowsKeyName._keYNameListByUsers) ?? "";
                    // This return leaves Execute entirely, so with no stored settings neither the
                    // integrator nor ProcessResult runs.
                    if (string.IsNullOrEmpty(key)) return;

                    var _DefaultSettings = JsonConvert.DeserializeObject<DefaultSettings>(key);


                    ManagerUser = _DefaultSettings.ListUserSettings.Where(it => it.IdUser == IdUser).FirstOrDefault();
                    // DefineVersionLoyalty builds another client from the same settings and
                    // replaces this one.
                    Client = new GalritecServiceClient(ManagerUser.RemoteUrl, ManagerUser.ClientToken.RemoteUsername, ManagerUser.ClientToken.RemotePassword, ManagerUser.ClientToken.ClientId);


                    try
                    {
                        DefineVersionLoyalty();
                    }
                    catch (Exception ex)
                    {
                        base.SaveLogTracking($" DefineVersionLoyalty() {ex.Message}");
                    }
                    
                }
                catch (Exception ex)
                {
                    base.SaveLogTracking($"DefineVersionLoyalty {ex.Message}");
                }

                try
                {
                    // Execute and ProcessResult sit in separate try blocks, so the result is still
                    // collected after a failed run.
                    _loyalty.Execute(context);
                }
                catch (Exception ex)
                {
                    SaveLogTracking($" _loyalty.Execute(context) {ex.GetCompleteExceptionMessage(false)}");
                }

                try
                {
                    ProcessErrorResult = _loyalty.ProcessResult();
                }
                catch (Exception ex)
                {
                    SaveLogTracking($"Error: _loyalty.Execute(context) {ex.GetCompleteExceptionMessage(false)}");
                }
            }
            catch (Exception ex)
            {
                base.SaveLogTracking($"Error: {ex.GetCompleteExceptionMessage(false)}");
            }
        }
    }
}
