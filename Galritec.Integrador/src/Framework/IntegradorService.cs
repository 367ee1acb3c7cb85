using System.ServiceProcess;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// The Windows service "Integrador Único": while it runs, the jobs of every user in the
    /// settings are scheduled.
    /// </summary>
    public class IntegradorService : ServiceBase
    {
        private SchedulerManager _SchedulerManager;

        public IntegradorService()
        {
            this.ServiceName = "Integrador Único";
        }

        public static void Main()
        {
            ServiceBase.Run(new IntegradorService());
        }

        protected override void OnStart(string[] args)
        {
            _SchedulerManager = new SchedulerManager();
            _SchedulerManager.Error += (sender, e) => TrackingLog.SaveLog(TrackingLog.TypeClassIntegrador.GalritecService, e.ExceptionObject.ToString());
            _SchedulerManager.StartSchedule();
        }

        protected override void OnStop()
        {
            _SchedulerManager.StopScheduler();
        }
    }
}
