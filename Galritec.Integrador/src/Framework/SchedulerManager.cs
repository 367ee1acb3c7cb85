/*
 * Reads per-user schedule settings stored as JSON and registers seven Quartz jobs with repeating
 * simple triggers for each user. StartSchedule deserializes DefaultSettings and, for every entry
 * in ListUserSettings, builds a Scheduler. For each job it removes any existing job with the same
 * key (skipped in service mode), builds the job and its trigger with BuildSimpleSchedule,
 * schedules the job, and logs a cron-style description from BuildCronSchedule. JobRemove and
 * OnError read DefaultSettings, which StartSchedule and OnError load from the settings store.
 * StopScheduler shuts down the schedulers collected in SchedulerList.
 */
namespace Galritec.Integrador.Framework
{
    using Galritec.Integrador.Framework;
    using Quartz;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Diagnostics;
    using ServiceProcess = System.ServiceProcess;
    using Galritec.ServiceClient;
    using Galritec.Cloud.Model;
    using Cron = Quartz.CronScheduleBuilder;
    using Trigger = Quartz.TriggerBuilder;
    using SimpleSchedule = Quartz.SimpleScheduleBuilder;

    public class SchedulerManager
    {
        private DefaultSettings _DefaultSettings;
        private List<Scheduler> _SchedulerList;

        public SchedulerManager()
        {
            // Starting with an empty list means StopScheduler does nothing, rather than failing on
            // null, if it runs before StartSchedule.
            SchedulerList = new List<Scheduler>();
        }

        public void SaveLogTracking(string pValue)
        {
            TrackingLog.SaveLog(TrackingLog.TypeClassIntegrador.GalritecService, pValue);
        }

        public DefaultSettings DefaultSettings
        {
            get { return _DefaultSettings; }
            set { _DefaultSettings = value; }
        }

        public List<Scheduler> SchedulerList
        {
            get { return _SchedulerList; }
            set { _SchedulerList = value; }
        }

        public event UnhandledExceptionEventHandler Error;

        /// <summary>
        /// Settings are reloaded on every error. When no user list is stored, the method returns
        /// before raising Error, so subscribers are not notified in that case.
        /// </summary>
        protected virtual void OnError(UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception exception = (Exception)e.ExceptionObject;
            }
            catch (Exception)
            {
            }

            var listUser = Settings.Get(RegisterWindowsKeyName._keYNameListByUsers) ?? "";
            if (string.IsNullOrEmpty(listUser)) return;
            DefaultSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<DefaultSettings>(listUser);

            if (Error != null) Error(this, e);

            // In service mode the complete exception message goes to the Application event log
            // under source GalritecService, with event id 101 and category 1. A detailed message
            // is then sent through ElasticEmail.SendMessage to the value of the "Remoto usuário"
            // setting; the proxy flag comes from "Utilizar proxy", and bool.Parse throws if that
            // text is not a boolean.
            if (DefaultSettings.RunAsService)
            {
                using (var log = new EventLog("Application"))
                {
                    Exception _exception = (Exception)e.ExceptionObject;
                    log.Source = "GalritecService";
                    log.WriteEntry(_exception.GetCompleteExceptionMessage(), EventLogEntryType.Error, 101, 1);

                    var message = _exception.GetCompleteExceptionMessage();
                    ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Scheduler error", _exception.GetCompleteExceptionMessage(true), bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));
                }
            }
        }

        /// <summary>
        /// Produces only the text that StartSchedule logs; the real triggers come from
        /// BuildSimpleSchedule. The first part of startTime fills the hour field and the second
        /// part fills the minute field of a six-field Quartz cron string (seconds, minutes, hours,
        /// day, month, weekday).
        /// </summary>
        private string BuildCronSchedule(string frequency, string type, string startTime)
        {
            var minutes = int.Parse(startTime.Split(':')[0]).ToString();
            var seconds = int.Parse(startTime.Split(':')[1]).ToString();

            var schedule = "";

            // Minute frequencies below 15 are raised to 15, the same floor BuildSimpleSchedule
            // applies.
            if (type == "Minutos" && int.Parse(frequency) < 15) frequency = "15";

            schedule = "0";
            // For startTime "08:15": Minutos with frequency 5 gives "0 0/15 * * * ?", Horas with
            // frequency 2 gives "0 15 0/2 * * ?", and Dias gives "0 15 8 * * ?", ignoring its
            // frequency. int.Parse drops the leading zero.
            schedule += " " + (type == "Minutos" ? "0/" + frequency : seconds);
            schedule += " " + (type == "Dias" ? minutes : type == "Horas" ? "0/" + frequency : "*");
            schedule += " *";
            schedule += " *";
            schedule += " ?";

            return schedule;
        }

        /// <summary>
        /// Returns an unbuilt TriggerBuilder, so the caller must call Build. Minutos repeats every
        /// frequency minutes with a 15-minute floor, Dias every frequency × 24 hours and Horas
        /// every frequency hours. All three repeat forever, fire immediately on a misfire and start
        /// at startTime.
        /// </summary>
        private Trigger BuildSimpleSchedule(string triggerName, string triggerGroupName, string frequency, string type, string startTime)
        {
            var trigger = Trigger.Create()
                .WithIdentity(triggerName, triggerGroupName);

            var minutes = int.Parse(startTime.Split(':')[0]).ToString();
            var seconds = int.Parse(startTime.Split(':')[1]).ToString();

            var minutesIntervalInMinutes = 0;
            if (type == "Minutos")
            {
                if (int.Parse(frequency) < 15)
                    minutesIntervalInMinutes = 15;
                else
                    minutesIntervalInMinutes = int.Parse(frequency);

                // Convert.ToDateTime reads a time-only string such as "08:15" as that time on the
                // current date.
                trigger.WithSimpleSchedule(it => it.WithIntervalInMinutes(minutesIntervalInMinutes)
                    .RepeatForever()
                    .WithMisfireHandlingInstructionFireNow())
                .StartAt(new DateTimeOffset(Convert.ToDateTime(startTime)));
            }
            else if (type == "Dias")
            {
                // Days are expressed as hours: frequency "3" gives a 72-hour interval.
                var _frequency = int.Parse(frequency) * 24;
                trigger.WithSimpleSchedule(it => it
                .WithIntervalInHours(_frequency)
                .RepeatForever()
                .WithMisfireHandlingInstructionFireNow())
            .StartAt(new DateTimeOffset(Convert.ToDateTime(startTime)));
            }
            else if (type == "Horas")
                trigger.WithSimpleSchedule(it => it.WithIntervalInHours(int.Parse(frequency))
                .RepeatForever()
                .WithMisfireHandlingInstructionFireNow())
            .StartAt(new DateTimeOffset(Convert.ToDateTime(startTime)));

            // Any other type has no schedule and starts immediately.
            else
                trigger.StartNow();
            return trigger;
        }

        /// <summary>
        /// Does nothing in service mode; otherwise it deletes the job with this name and group and
        /// waits on both scheduler calls. DefaultSettings must already be loaded, which
        /// StartSchedule does before calling it.
        /// </summary>
        private void JobRemove(IScheduler pScheduler, string pName, string pGroup)
        {
            if (DefaultSettings.RunAsService) return;
            var jobKey = new JobKey(pName, pGroup);
            pScheduler.CheckExists(jobKey).Wait();
            pScheduler.DeleteJob(jobKey).Wait();
        }

        /// <summary>
        /// Returns silently when no settings are stored or the user list is empty. Any other
        /// failure is rethrown as a new Exception that carries only the complete message text, not
        /// the original exception object.
        /// </summary>
        public void StartSchedule()
        {
            try
            {
                SyncBase objSyncBase = new SyncBase();

                var listUser = Settings.Get(RegisterWindowsKeyName._keYNameListByUsers) ?? "";
                if (string.IsNullOrEmpty(listUser)) return;
                DefaultSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<DefaultSettings>(listUser);

                if (DefaultSettings == null || DefaultSettings.ListUserSettings.Count() == 0) return;

                TrackingLog.SaveLog(TrackingLog.TypeClassIntegrador.GalritecService, "inico start service");

                TrackingLog.SaveLog(TrackingLog.TypeClassIntegrador.GalritecService, "fim start service");

                // The list is rebuilt on each call and holds one Scheduler per user, in settings
                // order.
                SchedulerList = new List<Scheduler>();
                foreach (var user in DefaultSettings.ListUserSettings)
                {
                    Scheduler sched = new Scheduler();
                    //create map
                    sched.Process.JobMap = new JobDataMap();
                    // Each job of this user receives IdUser through this job data map.
                    sched.Process.JobMap.Put("IdUser", user.IdUser);

                    #region -----------Início JOB de CLIENTE ------------------

                    // Job keys combine a kind with the user id, so user 7 gets "Customer7" in
                    // group "Loyalty7". Removing the job first keeps ScheduleJob from failing on a
                    // key that already exists, though this step is skipped in service mode.
                    JobRemove(sched.Process.Scheduler, "Customer" + user.IdUser, "Loyalty" + user.IdUser);

                    sched.Process.CustomerJob = JobBuilder.Create<Loyalty>()
                    .WithIdentity("Customer" + user.IdUser, "Loyalty" + user.IdUser)
                    .UsingJobData(sched.Process.JobMap)
                    .Build();

                    // With no stored values, the customer trigger repeats every 24 hours from
                    // 00:00 of the current day.
                    sched.Process.CustomerTrigger = BuildSimpleSchedule("CustomerTrigger" + user.IdUser, "Loyalty" + user.IdUser, user.CustomerFrequency ?? "1",
                        user.CustomerFrequencyType ?? "Dias", user.CustomerStartTime ?? "00:00").Build();

                    sched.Process.Scheduler.ScheduleJob(sched.Process.CustomerJob, sched.Process.CustomerTrigger).Wait();
                    // The logged text is the BuildCronSchedule string plus a label; it has no
                    // effect on scheduling.
                    TrackingLog.SaveLog(user, string.Format("Agendamento Usuário {0} Tipo:{1}", BuildCronSchedule(user.CustomerFrequency ?? "1", user.CustomerFrequencyType ?? "Dias", user.CustomerStartTime ?? "00:00"), "Customer"), false);

                    #endregion

                    //------------------------------------------------

                    #region -----------Início JOB de PRODUTO ------------------

                    sched.Process.ProductJob = JobBuilder.Create<Loyalty>()
                   .WithIdentity("Product" + user.IdUser, "Loyalty" + user.IdUser)
                   .UsingJobData(sched.Process.JobMap)
                   .Build();

                    // Here removal comes after the job is built, but it still precedes
                    // ScheduleJob, which is the step that needs the key to be free.
                    JobRemove(sched.Process.Scheduler, "Product" + user.IdUser, "Loyalty" + user.IdUser);

                    // Product defaults differ from the other jobs: a trigger every 6 hours from
                    // 00:00.
                    sched.Process.ProductTrigger = BuildSimpleSchedule("ProductTrigger" + user.IdUser, "Loyalty" + user.IdUser, user.ProductFrequency ?? "6",
                        user.ProductFrequencyType ?? "Horas", user.ProductStartTime ?? "00:00").Build();

                    sched.Process.Scheduler.ScheduleJob(sched.Process.ProductJob, sched.Process.ProductTrigger).Wait();
                    TrackingLog.SaveLog(user, string.Format("Agendamento Usuário {0} Tipo:{1}", BuildCronSchedule(user.ProductFrequency ?? "1", user.ProductFrequencyType ?? "Dias", user.ProductStartTime ?? "00:00"), "Produto"), false);
                    #endregion

                    //------------------------------------------------

                    #region ----------Início JOB de VENDA------------------

                    sched.Process.SaleJob = JobBuilder.Create<Loyalty>()
                    .WithIdentity("Sale" + user.IdUser, "Loyalty" + user.IdUser)
                    .UsingJobData(sched.Process.JobMap)
                    .Build();

                    JobRemove(sched.Process.Scheduler, "Sale" + user.IdUser, "Loyalty" + user.IdUser);

                    sched.Process.SaleTrigger = BuildSimpleSchedule("SaleTrigger" + user.IdUser, "Loyalty" + user.IdUser, user.SaleFrequency ?? "1", user.SaleFrequencyType ?? "Dias",
                       user.SaleStartTime ?? "00:00").Build();

                    sched.Process.Scheduler.ScheduleJob(sched.Process.SaleJob, sched.Process.SaleTrigger).Wait();
                    TrackingLog.SaveLog(user, string.Format("Agendamento Usuário {0} Tipo:{1}", BuildCronSchedule(user.SaleFrequency ?? "1", user.SaleFrequencyType ?? "Dias", user.SaleStartTime ?? "00:00"), "Sale"), false);
                    #endregion

                    //------------------------------------------------

                    #region --------------------Início JOB de INVENTORY ------------------
                    sched.Process.InventoryJob = JobBuilder.Create<Loyalty>()
                   .WithIdentity("Inventory" + user.IdUser, "Loyalty" + user.IdUser)
                   .UsingJobData(sched.Process.JobMap)
                   .Build();

                    JobRemove(sched.Process.Scheduler, "Inventory" + user.IdUser, "Loyalty" + user.IdUser);

                    sched.Process.InventoryTrigger = BuildSimpleSchedule("InventoryTrigger" + user.IdUser, "Loyalty" + user.IdUser, user.InventoryFrequency ?? "1", user.InventoryFrequencyType ?? "Dias",
                        user.InventoryStartTime ?? "00:00").Build();

                    sched.Process.Scheduler.ScheduleJob(sched.Process.InventoryJob, sched.Process.InventoryTrigger).Wait();
                    TrackingLog.SaveLog(user, string.Format("Agendamento Usuário {0} Tipo:{1}", BuildCronSchedule(user.InventoryFrequency ?? "1", user.InventoryFrequencyType ?? "Dias", user.InventoryStartTime ?? "00:00"), "InventoryJob"), false);
                    #endregion

                    //------------------------------------------------

                    #region ------------Início JOB de ESTATISTICAS -------------------

                    sched.Process.StatisticsJob = JobBuilder.Create<Statistics>()
                  .WithIdentity("Statistics" + user.IdUser, "Statistics" + user.IdUser)
                  .UsingJobData(sched.Process.JobMap)
                  .Build();

                    // Statistics runs the Statistics job class in its own group, "Statistics" plus
                    // IdUser, instead of the Loyalty group shared by the customer, product, sale
                    // and inventory jobs.
                    JobRemove(sched.Process.Scheduler, "Statistics" + user.IdUser, "Statistics" + user.IdUser);

                    sched.Process.StatisticsTrigger = BuildSimpleSchedule("StatisticsTrigger" + user.IdUser, "Statistics" + user.IdUser,
                      user.StatisticsFrequency ?? "1", user.StatisticsFrequencyType ?? "Dias",
                       user.StatisticsStartTime ?? "00:00").Build();

                    sched.Process.Scheduler.ScheduleJob(sched.Process.StatisticsJob, sched.Process.StatisticsTrigger).Wait();

                    TrackingLog.SaveLog(user, string.Format("Agendamento Usuário {0} Tipo:{1}", BuildCronSchedule(user.StatisticsFrequency ?? "1", user.StatisticsFrequencyType ?? "Dias", user.StatisticsStartTime ?? "00:00"), "Statistics"), false);

                    //----------------------------------------------------------------------------------------------------------------
                    #endregion

                    //------------------------------------------------

                    #region ------Início JOB de ECOMMERCE MVP ------------------

                    sched.Process.EcommerceSyncJob = JobBuilder.Create<Ecommerce>()
                  .WithIdentity("Sync" + user.IdUser, "Ecommerce" + user.IdUser)
                  .UsingJobData(sched.Process.JobMap)
                  .Build();

                    // Both e-commerce jobs use the Ecommerce job class and differ only by key:
                    // "Sync" in group "Ecommerce" and "Upload" in group "EcommerceUpload".
                    JobRemove(sched.Process.Scheduler, "Sync" + user.IdUser, "Ecommerce" + user.IdUser);


                    sched.Process.EcommerceSyncTrigger = BuildSimpleSchedule("SyncTrigger" + user.IdUser, "Ecommerce" + user.IdUser, user.EcommerceFrequency ?? "1", user.EcommerceFrequencyType ?? "Dias", user.EcommerceStartTime ?? "00:00").Build();

                    sched.Process.Scheduler.ScheduleJob(sched.Process.EcommerceSyncJob, sched.Process.EcommerceSyncTrigger).Wait();

                    TrackingLog.SaveLog(user, string.Format("Agendamento Usuário {0} Tipo:{1}", BuildCronSchedule(user.EcommerceFrequency ?? "1", user.EcommerceFrequencyType ?? "Dias", user.EcommerceStartTime ?? "00:00"), "Ecommerce"), false);

                    #endregion

                    //------------------------------------------------

                    #region ------------Início JOB de ECOMMERCE UPLOAD -------------------

                    sched.Process.EcommerceUploadJob = JobBuilder.Create<Ecommerce>()
                   .WithIdentity("Upload" + user.IdUser, "EcommerceUpload" + user.IdUser)
                   .UsingJobData(sched.Process.JobMap)
                   .StoreDurably(true)
                   .Build();

                    // The upload job is built durable, so Quartz keeps it stored even when no
                    // trigger points to it.
                    JobRemove(sched.Process.Scheduler, "Upload" + user.IdUser, "EcommerceUpload" + user.IdUser);


                    sched.Process.EcommerceUploadTrigger = BuildSimpleSchedule("UploadTrigger" + user.IdUser, "EcommerceUpload" + user.IdUser, user.EcommerceUploadFrequency ?? "1", user.EcommerceUploadFrequencyType ?? "Dias", user.EcommerceUploadStartTime ?? "00:00").Build();

                    sched.Process.Scheduler.ScheduleJob(sched.Process.EcommerceUploadJob, sched.Process.EcommerceUploadTrigger).Wait();
                    TrackingLog.SaveLog(user, string.Format("Agendamento Usuário {0} Tipo:{1}", BuildCronSchedule(user.EcommerceUploadFrequency ?? "1", user.EcommerceUploadFrequencyType ?? "Dias", user.EcommerceUploadStartTime ?? "00:00"), "EcommerceUpload"), false);
                    #endregion

                    //------------------------------------------------

                    SchedulerList.Add(sched);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetCompleteExceptionMessage());
            }
        }

        public void StopScheduler()
        {
            // Shutdown(true) waits for running jobs to finish and each call is awaited, so this
            // returns only after every listed scheduler has stopped; ToList iterates over a copy.
            SchedulerList.ToList().ForEach(it => it.Process.Scheduler.Shutdown(true).Wait());
        }
    }
}
