/*
 * Runs the e-commerce work for one configured user, either through direct calls or as a Quartz
 * job. Each entry point first asks FactoryIntegrator for a version-specific integrator built from
 * the current ManagerUser and Client. It then reloads the user's settings by IdUser, delegates to
 * the integrator, and stores its ProcessResult in ProcessErrorResult. The upload path sends
 * loyalty product data before the e-commerce upload. Creating the integrator here never builds
 * Client, so Client must be set beforehand.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using Galritec.Cloud.Model;
using Galritec.ServiceClient;
using Galritec.Shared;
using Quartz;
using static Galritec.Integrador.Framework.VersionIntegrator;
using Newtonsoft.Json;

namespace Galritec.Integrador.Framework
{
    public class Ecommerce : EcommerceSyncBase, IJob
    {
        IEcommerceBase _commerce;
        ILoyaltyBase _loyalty;

        public ClientConnectionToken ClientToken { get; set; }
        
        public Ecommerce()
        {
            this.ClientToken = new ClientConnectionToken();
            base.ManagerUser = new ManagerUserModel();
        }

        protected void DefineVersionLoyalty()
        {
            _loyalty = new FactoryIntegrator(ManagerUser, Client).CreateNew<LoyaltyV1>();

            try
            {
                // Any error from CreateDatabase is swallowed. ConnectionString is used when it is
                // non-empty; otherwise GetConnectionString supplies it.
                base.CreateDatabase((!string.IsNullOrEmpty(this.ConnectionString) ? this.ConnectionString : GetConnectionString()));
            }
            catch
            {
            }
        }

        protected void DefineVersionEcommerce()
        {
            _commerce = new FactoryIntegrator(ManagerUser, Client).CreateNew<EcommerceV1>();

            try
            {
                base.CreateDatabase((!string.IsNullOrEmpty(this.ConnectionString) ? this.ConnectionString : GetConnectionString()));
            }
            catch
            {               
            }
        }

        public void EcommerceSync(bool syncRequest, bool downloadRequest)
        {
            DefineVersionEcommerce();
            base.LoadSettingsManagerUserById(ManagerUser.IdUser);
            _commerce.EcommerceSync(syncRequest, downloadRequest);
            ProcessErrorResult = _commerce.ProcessResult();
        }

        public void EcommerceUpload(bool uploadInventory, bool uploadShipping, string imagePath, string imageMovePath)
        {
            DefineVersionLoyalty();
            base.LoadSettingsManagerUserById(ManagerUser.IdUser);
                        
            // Always five entries, in Category1 to Category5 order; empty or null category
            // settings are passed through as they are.
            var CategoryConfig = new List<string>() {
                ManagerUser.Category1,
                ManagerUser.Category2,
                ManagerUser.Category3,
                ManagerUser.Category4,
                ManagerUser.Category5,
            };
                                                    
            // Image paths come from the user's settings, not from this method's arguments, and
            // become empty when SendImage is off. E-commerce data is uploaded only when
            // EcommercePriceTable has a non-blank value.
            _loyalty.UploadProduct(
                ManagerUser.UploadProduct,
                ManagerUser.UploadStore,
                ManagerUser.UploadSalesman,
                CategoryConfig,
                ManagerUser.SendImage ? ManagerUser.SendImagePath : "",
                ManagerUser.SendImage ? ManagerUser.MoveImagePath : "",
                !string.IsNullOrWhiteSpace(ManagerUser.EcommercePriceTable.Value),
                ManagerUser.EcommercePriceTable.Value);

            // A fresh e-commerce integrator is created here. Only its ProcessResult ends up in
            // ProcessErrorResult; the loyalty step's result is not read.
            DefineVersionEcommerce();
            _commerce.EcommerceUpload(uploadInventory, uploadShipping, imagePath, imageMovePath);
            ProcessErrorResult = _commerce.ProcessResult();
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
            int IdUser = 0;
            JobDataMap dataMap = context.JobDetail.JobDataMap;

            // The job data must carry IdUser as a boxed int; any other type makes the cast throw,
            // and nothing in this method catches it.
            IdUser = (int)dataMap.Get("IdUser");

            var key = Settings.Get(RegisterWindowsKeyName._keYNameListByUsers) ?? "";
            // Without the stored per-user settings JSON the job ends here and does no work.
            if (string.IsNullOrEmpty(key)) return;            

            var _DefaultSettings = JsonConvert.DeserializeObject<DefaultSettings>(key);

            // Selects this job's user from the JSON list; that user's remote URL and credentials
            // then build the service client the integrator needs.
            ManagerUser = _DefaultSettings.ListUserSettings.Where(it => it.IdUser == IdUser).FirstOrDefault();
            Client = new GalritecServiceClient(ManagerUser.RemoteUrl, ManagerUser.ClientToken.RemoteUsername, ManagerUser.ClientToken.RemotePassword, ManagerUser.ClientToken.ClientId);
            DefineVersionEcommerce();
            _commerce.Execute(context);
            ProcessErrorResult = _commerce.ProcessResult();
        }
    }
}
