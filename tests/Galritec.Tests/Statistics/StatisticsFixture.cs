using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Galritec.Cloud.Model;
using Galritec.Integrador;
using Galritec.Integrador.Framework;
using Galritec.ServiceClient;
using Galritec.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quartz;
using Quartz.Impl;
using Quartz.Listener;
using Xunit;

namespace Galritec.Tests
{
    /// <summary>
    /// The statistics tests run alone, on one SQL stand-in (Statistics/Erp) and one cloud stand-in
    /// whose packages are Statistics/Cloud, with user 5 of Statistics/Settings.json in the registry.
    /// </summary>
    [CollectionDefinition("Statistics", DisableParallelization = true)]
    public class StatisticsCollection : ICollectionFixture<StatisticsFixture>
    {
    }

    public sealed class StatisticsFixture : IDisposable
    {
        private static readonly string Source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Statistics");

        public StatisticsFixture()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "statistics-registry-" + Guid.NewGuid().ToString("N")));
            Sql = new SqlServerStandIn();
            Cloud = new CloudStandIn();
            foreach (var file in Directory.GetFiles(Path.Combine(Source, "Erp")))
                File.Copy(file, Path.Combine(Sql.DataFolder, Path.GetFileName(file)));
            foreach (var file in Directory.GetFiles(Path.Combine(Source, "Cloud")))
                File.Copy(file, Path.Combine(Cloud.DataFolder, Path.GetFileName(file)));

            // The engine takes the cloud URL from the appSettings key CloudUrl: it is set in the
            // configuration Mono's config system keeps for this process.
            var system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var appSettings = ((Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            appSettings.Remove("CloudUrl");
            appSettings.Add("CloudUrl", Cloud.BaseUrl);

            var settings = File.ReadAllText(Path.Combine(Source, "Settings.json")).Replace("{LocalServer}", "127.0.0.1," + Sql.Port);
            Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, settings);
            User = JsonConvert.DeserializeObject<DefaultSettings>(settings).ListUserSettings.Single();
        }

        public SqlServerStandIn Sql { get; }

        public CloudStandIn Cloud { get; }

        public ManagerUserModel User { get; }

        /// <summary>
        /// The statistics worker of user 5, built as the settings program builds a manual run.
        /// </summary>
        public IStatisticsBase Manual() => new FactoryIntegrator(User, new GalritecServiceClient(User.RemoteUrl, User.ClientToken.RemoteUsername, User.ClientToken.RemotePassword, User.ClientToken.ClientId)).CreateNew<StatisticsV1>();

        /// <summary>
        /// Runs the Statistics job of user 5 as SchedulerManager schedules it and waits until it ends.
        /// </summary>
        public void RunJob()
        {
            var scheduler = new StdSchedulerFactory(new NameValueCollection { ["quartz.scheduler.instanceName"] = "StatisticsTests" }).GetScheduler().Result;
            var done = new Done();
            scheduler.ListenerManager.AddJobListener(done);
            scheduler.Start().Wait();
            scheduler.ScheduleJob(JobBuilder.Create<Statistics>().WithIdentity("Statistics5", "Statistics5").UsingJobData("IdUser", 5).Build(), TriggerBuilder.Create().StartNow().Build()).Wait();
            Assert.True(done.Ended.Wait(TimeSpan.FromMinutes(2)));
            scheduler.Shutdown(true).Wait();
        }

        /// <summary>
        /// The cloud operations ("Operation request") and the SQL batches and calls made while action ran.
        /// </summary>
        public (List<string> Cloud, List<string> Sql) Watch(Action action)
        {
            var cloudBefore = Cloud.Journal().Count;
            var sqlBefore = Sql.Journal().Length;
            action();
            return (Cloud.Journal().Skip(cloudBefore).Select(it => it["Operation"] + " " + it["Request"].ToString(Formatting.None)).ToList(), Sql.Journal().Skip(sqlBefore).ToList());
        }

        public void Dispose()
        {
            Cloud.Dispose();
            Sql.Dispose();
        }

        private class Done : JobListenerSupport
        {
            public override string Name => "StatisticsDone";

            public ManualResetEventSlim Ended { get; } = new ManualResetEventSlim();

            public override Task JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException, CancellationToken cancellationToken = default(CancellationToken))
            {
                Ended.Set();
                return Task.CompletedTask;
            }
        }
    }
}
