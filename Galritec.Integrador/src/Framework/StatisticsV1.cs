using System;
using Galritec.Integrador.Framework.Concret.V1;
using Galritec.Model;
using Quartz;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// The statistics downloads of one user: a StatsManager with one download component for each
    /// flag, loading what the cloud prepared into the ERP tables.
    /// </summary>
    public class StatisticsV1 : SyncBase, IStatisticsBase
    {
        public void DownloadStatistics(bool downloadProgramBalance, bool downloadProgramStatement, bool downloadCampaignStatement, bool downloadCampaignEligibility)
        {
            var logger = LogAppender.GetLog(ManagerUser);
            var manager = new StatsManager<StatisticsV1>(logger, Client, this);
            if (downloadProgramBalance)
                manager.AddComponent(new ProgramBalanceDownloader(ManagerUser, logger, Client));
            if (downloadProgramStatement)
                manager.AddComponent(new ProgramStatementDownloader(ManagerUser, logger, Client));
            if (downloadCampaignStatement)
            {
                manager.AddComponent(new CampaignDownloader(ManagerUser, logger, Client));
                manager.AddComponent(new CampaignStatementDownloader(ManagerUser, logger, Client));
                manager.AddComponent(new CampaignStatementItemDownloader(ManagerUser, logger, Client));
            }
            if (downloadCampaignEligibility)
            {
                manager.AddComponent(new EligibleCampaignDownloader(ManagerUser, logger, Client));
                // The eligible customers are those of the campaign chosen in the settings.
                var date = GetStartTime((byte)TenantLoadTypeEnum.Statistics, ManagerUser.ClientToken.ClientId, ClientVersion);
                if (date.HasValue)
                    manager.SetArguments(new SignalizationArguments { DateTime = date.Value, CampaignStatementId = int.Parse(ManagerUser.EligibleCampaign.Value) });
            }
            manager.InitSync();
            manager.GetDataAndLoad();
        }

        /// <summary>
        /// Downloads the eligible customers of one campaign (its id as text).
        /// </summary>
        public void DownloadEligibleCampaign(string campaign)
        {
            var logger = LogAppender.GetLog(ManagerUser);
            var manager = new StatsManager<StatisticsV1>(logger, Client, this);
            manager.AddComponent(new EligibleCampaignDownloader(ManagerUser, logger, Client));
            manager.SetArguments(new SignalizationArguments { CampaignStatementId = int.Parse(campaign) });
            manager.InitSync();
            manager.GetDataAndLoad();
        }

        /// <summary>
        /// Downloads what the user's flags ask; the exe config's ForceStartEligibleCampaign then
        /// also downloads the eligible customers of the campaign given by programBalanceId.
        /// </summary>
        public void Execute(IJobExecutionContext context)
        {
            try
            {
                LoadSettingsManagerUserById(context.JobDetail.JobDataMap.GetInt("IdUser"));
                TrackingLog.SaveLog(ManagerUser, "Inicio Statistics metodo Execute", false);
                this.DownloadStatistics(ManagerUser.DownloadProgramBalance, ManagerUser.DownloadProgramStatement,
                    ManagerUser.DownloadCampaignStatement, ManagerUser.DownloadCampaignEligibility);
                if (VersionIntegrator.ForceStartEligibleCampaign)
                    this.DownloadEligibleCampaign(VersionIntegrator.ProgramBalanceId.ToString());
                TrackingLog.SaveLog(ManagerUser, "Fim Statistics metodo Execute", false);
            }
            catch (Exception ex)
            {
                this.ProcessErrorResult.Error.Add(new ProcessMessageResult(string.Format("Error: {0}", ex.Message)));
                TrackingLog.SaveLog(ManagerUser, string.Format("Error:{0}", ex.GetCompleteExceptionMessage()), false);
                OnError(new UnhandledExceptionEventArgs(ex, false));
            }
        }

        public ProcessErrorResult ProcessResult()
        {
            return this.ProcessErrorResult;
        }
    }
}
