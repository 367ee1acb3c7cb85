using System;
using System.Linq;
using Galritec.Cloud.Model;
using Galritec.ServiceClient;
using Galritec.Shared;
using Newtonsoft.Json;
using Quartz;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// Quartz job of the statistics download of one configured user.
    /// </summary>
    public class Statistics : SyncBase, IJob
    {
        protected IStatisticsBase _statistics;

        /// <summary>
        /// Quartz 3 entry point: runs Execute and hands Quartz a completed task.
        /// </summary>
        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context)
        {
            Execute(context);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Errors are logged and not rethrown, so no exception reaches Quartz.
        /// </summary>
        public void Execute(IJobExecutionContext context)
        {
            try
            {
                int IdUser = (int)context.JobDetail.JobDataMap.Get("IdUser");

                var key = Settings.Get(RegisterWindowsKeyName._keYNameListByUsers) ?? "";
                if (string.IsNullOrEmpty(key)) return;

                var _DefaultSettings = JsonConvert.DeserializeObject<DefaultSettings>(key);

                ManagerUser = _DefaultSettings.ListUserSettings.Where(it => it.IdUser == IdUser).FirstOrDefault();
                Client = new GalritecServiceClient(ManagerUser.RemoteUrl, ManagerUser.ClientToken.RemoteUsername, ManagerUser.ClientToken.RemotePassword, ManagerUser.ClientToken.ClientId);

                _statistics = new FactoryIntegrator(ManagerUser, Client).CreateNew<StatisticsV1>();
                _statistics.Execute(context);
                ProcessErrorResult = _statistics.ProcessResult();
            }
            catch (Exception ex)
            {
                SaveLogTracking($"Error: {ex.GetCompleteExceptionMessage(false)}");
            }
        }
    }
}
