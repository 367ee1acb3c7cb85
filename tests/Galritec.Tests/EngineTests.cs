/*
 * Checks that SchedulerManager.StartSchedule turns the per-user settings JSON in the registry into
 * Quartz jobs with simple triggers. The test writes two users' settings and vetoes every trigger
 * on the default scheduler so no job body runs. It then starts the schedule and reads back each
 * job's type, IdUser data and repeat interval from the scheduler of the first SchedulerList entry.
 * The manager is stopped at the end whatever the outcome.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galritec.Integrador;
using Galritec.Integrador.Framework;
using Quartz;
using Quartz.Impl;
using Quartz.Listener;
using Xunit;

namespace Galritec.Tests
{
    public class EngineTests
    {
        // Mono keeps HKLM in files: the tests get their own registry folder.
        static EngineTests()
        {
            // A static constructor runs once, before the first test instance is built, so
            // Settings.Set below writes into a fresh folder; the Guid keeps separate runs from
            // sharing settings.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Returning true from VetoJobExecution lets triggers fire while Quartz skips every job
        /// body.
        /// </summary>
        private class VetoAll : TriggerListenerSupport
        {
            public override string Name => "VetoAll";

            public override Task<bool> VetoJobExecution(ITrigger trigger, IJobExecutionContext context, CancellationToken cancellationToken = default(CancellationToken)) => Task.FromResult(true);
        }

        [Fact]
        public async Task StartSchedule_schedules_every_users_jobs_with_the_settings_triggers()
        {
            // Each frequency is "<number> <unit>", split on its space into Frequency and
            // FrequencyType, and every job starts at 08:30; for example "5 Minutos" gives
            // "CustomerFrequency":"5","CustomerFrequencyType":"Minutos". A value without a space
            // makes Split(' ')[1] throw.
            string User(int id, string customer, string product, string sale, string inventory, string statistics, string sync, string upload)
            {
                string Job(string name, string value) => $"\"{name}Frequency\":\"{value.Split(' ')[0]}\",\"{name}FrequencyType\":\"{value.Split(' ')[1]}\",\"{name}StartTime\":\"08:30\"";
                // The sync argument is written under the "Ecommerce" prefix and the upload
                // argument under "EcommerceUpload"; the doubled braces are literal braces in the
                // interpolated string.
                return $"{{\"IdUser\":{id},{Job("Customer", customer)},{Job("Product", product)},{Job("Sale", sale)},{Job("Inventory", inventory)},{Job("Statistics", statistics)},{Job("Ecommerce", sync)},{Job("EcommerceUpload", upload)}}}";
            }
            Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, "{\"ListUserSettings\":["
                + User(1, "5 Minutos", "20 Minutos", "2 Dias", "3 Horas", "1 Dias", "4 Horas", "45 Minutos") + ","
                + User(2, "1 Horas", "15 Minutos", "1 Dias", "14 Minutos", "12 Horas", "2 Dias", "6 Horas") + "]}");
            // A job whose start time has passed today fires at once: they are vetoed so that nothing runs here.
            (await StdSchedulerFactory.GetDefaultScheduler()).ListenerManager.AddTriggerListener(new VetoAll());

            var manager = new SchedulerManager();
            manager.StartSchedule();
            try
            {
                // Both users' jobs are looked up in this one scheduler, so the two entries must
                // share it.
                var scheduler = manager.SchedulerList[0].Process.Scheduler;
                // Each tuple is user, job name, group, job type and minutes, and the job key is
                // name + user in group + user. For example, (1, "Sale", ...) is Sale1 in Loyalty1,
                // and "2 Dias" becomes 2880 minutes. "5 Minutos" and "14 Minutos" are expected as
                // 15, which fixes a 15-minute floor.
                var expected = new[]
                {
                    (1, "Customer", "Loyalty", typeof(Loyalty), 15), (1, "Product", "Loyalty", typeof(Loyalty), 20),
                    (1, "Sale", "Loyalty", typeof(Loyalty), 2 * 24 * 60), (1, "Inventory", "Loyalty", typeof(Loyalty), 3 * 60),
                    (1, "Statistics", "Statistics", typeof(Statistics), 24 * 60), (1, "Sync", "Ecommerce", typeof(Ecommerce), 4 * 60),
                    (1, "Upload", "EcommerceUpload", typeof(Ecommerce), 45),
                    (2, "Customer", "Loyalty", typeof(Loyalty), 60), (2, "Product", "Loyalty", typeof(Loyalty), 15),
                    (2, "Sale", "Loyalty", typeof(Loyalty), 24 * 60), (2, "Inventory", "Loyalty", typeof(Loyalty), 15),
                    (2, "Statistics", "Statistics", typeof(Statistics), 12 * 60), (2, "Sync", "Ecommerce", typeof(Ecommerce), 2 * 24 * 60),
                    (2, "Upload", "EcommerceUpload", typeof(Ecommerce), 6 * 60),
                };
                Assert.Equal(2, manager.SchedulerList.Count);
                // Fourteen keys in all, so no job beyond the expected ones may be scheduled.
                Assert.Equal(expected.Length, (await scheduler.GetJobKeys(Quartz.Impl.Matchers.GroupMatcher<JobKey>.AnyGroup())).Count);
                foreach (var (user, name, group, type, minutes) in expected)
                {
                    var key = new JobKey(name + user, group + user);
                    var job = await scheduler.GetJobDetail(key);
                    // Single requires exactly one trigger per job, and the cast fails if the
                    // trigger is not a simple trigger.
                    var trigger = (ISimpleTrigger)(await scheduler.GetTriggersOfJob(key)).Single();
                    Assert.Equal((type, user, TimeSpan.FromMinutes(minutes)), (job.JobType, job.JobDataMap.GetInt("IdUser"), trigger.RepeatInterval));
                }
                // The triggers as built, before the scheduler fires or reschedules them, start at the job's start time of today.
                Assert.All(manager.SchedulerList, it => Assert.Equal(new DateTimeOffset(DateTime.Today.AddHours(8).AddMinutes(30)), it.Process.CustomerTrigger.StartTimeUtc));
            }
            finally
            {
                // Stopping in finally keeps the scheduler threads from outliving a failed
                // assertion.
                manager.StopScheduler();
            }
        }
    }
}
