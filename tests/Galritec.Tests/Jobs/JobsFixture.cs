using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// <summary>
    /// The upload jobs' tests run alone, one after the other, on one SQL stand-in (Jobs/Erp) and
    /// one cloud stand-in (Jobs/Cloud), with user 1 of Jobs/Settings.json in the registry.
    /// </summary>
    [CollectionDefinition("Jobs", DisableParallelization = true)]
    public class JobsCollection : ICollectionFixture<JobsFixture>
    {
    }

    public sealed class JobsFixture : IDisposable
    {
        private static readonly string Source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jobs");
        private readonly IScheduler _Scheduler;

        public JobsFixture()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "jobs-registry-" + Guid.NewGuid().ToString("N")));
            Sql = new SqlServerStandIn();
            Cloud = new CloudStandIn();
            foreach (var file in Directory.GetFiles(Path.Combine(Source, "Erp")))
                File.Copy(file, Path.Combine(Sql.DataFolder, Path.GetFileName(file)));
            foreach (var file in Directory.GetFiles(Path.Combine(Source, "Cloud")))
                File.Copy(file, Path.Combine(Cloud.DataFolder, Path.GetFileName(file)));

            // The engine takes the cloud URL from the appSettings key CloudUrl: it is added to the
            // configuration Mono's config system keeps for this process (read once already).
            var system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var appSettings = ((Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            appSettings.Remove("CloudUrl");
            appSettings.Add("CloudUrl", Cloud.BaseUrl);

            Images = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jobs-images-" + Guid.NewGuid().ToString("N"), "send")).Parent.FullName;
            File.WriteAllBytes(Path.Combine(Images, "send", "P001_AZ.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(Images, "send", "P002_PT.jpeg"), new byte[] { 0xFF, 0xD8, 0xFF, 4, 5, 6 });
            Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, File.ReadAllText(Path.Combine(Source, "Settings.json"))
                .Replace("{LocalServer}", "127.0.0.1," + Sql.Port).Replace("{Images}", Images));

            _Scheduler = new StdSchedulerFactory(new NameValueCollection { ["quartz.scheduler.instanceName"] = "JobsTests" }).GetScheduler().Result;
            _Scheduler.Start().Wait();
        }

        public SqlServerStandIn Sql { get; }

        public CloudStandIn Cloud { get; }

        public string Images { get; }

        /// <summary>
        /// Runs the Loyalty job of user 1 named name + "1" in group "Loyalty1", as SchedulerManager
        /// schedules it, and waits until it ends.
        /// </summary>
        public void RunJob(string name)
        {
            var done = new Done(name + "1");
            _Scheduler.ListenerManager.AddJobListener(done);
            _Scheduler.ScheduleJob(JobBuilder.Create<Loyalty>().WithIdentity(name + "1", "Loyalty1").UsingJobData("IdUser", 1).Build(), TriggerBuilder.Create().StartNow().Build()).Wait();
            Assert.True(done.Ended.Wait(TimeSpan.FromMinutes(3)));
            _Scheduler.ListenerManager.RemoveJobListener(done.Name);
        }

        /// <summary>
        /// Runs a manual entry point of Loyalty with user 1 of the settings, as the settings program does.
        /// </summary>
        public Loyalty Manual(Action<Loyalty> upload)
        {
            var loyalty = new Loyalty();
            loyalty.ManagerUser = Newtonsoft.Json.JsonConvert.DeserializeObject<DefaultSettings>(Settings.Get(RegisterWindowsKeyName._keYNameListByUsers)).ListUserSettings.Single(it => it.IdUser == 1);
            upload(loyalty);
            return loyalty;
        }

        /// <summary>
        /// The files the cloud stand-in kept in the uploads made while action ran, and the SQL
        /// batches and calls sent meanwhile.
        /// </summary>
        public (List<string> Files, List<string> Sql) Watch(Action action)
        {
            var uploads = Path.Combine(Cloud.DataFolder, "uploads");
            var before = Directory.Exists(uploads) ? Directory.GetDirectories(uploads) : new string[0];
            var sqlBefore = Sql.Journal().Length;
            action();
            var after = Directory.Exists(uploads) ? Directory.GetDirectories(uploads) : new string[0];
            return (after.Except(before).SelectMany(Directory.GetFiles).ToList(), Sql.Journal().Skip(sqlBefore).ToList());
        }

        public void Dispose()
        {
            _Scheduler.Shutdown(true).Wait();
            Cloud.Dispose();
            Sql.Dispose();
            // rm: with MONO_IOMAP, Mono cannot remove the folder named "C:\Galritec\..." that preview makes.
            System.Diagnostics.Process.Start("rm", $"-rf \"{Images}\"").WaitForExit();
        }

        private class Done : JobListenerSupport
        {
            private readonly string _Job;

            public Done(string job)
            {
                _Job = job;
            }

            public override string Name => "Done" + _Job;

            public ManualResetEventSlim Ended { get; } = new ManualResetEventSlim();

            public override Task JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException, CancellationToken cancellationToken = default(CancellationToken))
            {
                if (context.JobDetail.Key.Name == _Job)
                    Ended.Set();
                return Task.CompletedTask;
            }
        }
    }
}
