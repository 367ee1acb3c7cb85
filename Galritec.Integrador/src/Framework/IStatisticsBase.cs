/*
 * Contract for statistics jobs. DownloadStatistics takes one flag per statistics type,
 * DownloadEligibleCampaign takes a campaign string, and Quartz runs the job through Execute.
 */
using Quartz;

namespace Galritec.Integrador.Framework
{
    public interface IStatisticsBase
    {
        void DownloadStatistics(bool downloadProgramBalance, 
            bool downloadProgramStatement, 
            bool downloadCampaignStatement, 
            bool downloadCampaignEligibility);

        void DownloadEligibleCampaign(string campaign);
        void Execute(IJobExecutionContext context);
        ProcessErrorResult ProcessResult();
    }
}
