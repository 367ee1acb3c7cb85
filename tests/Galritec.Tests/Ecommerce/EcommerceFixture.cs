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
using Galritec.ServiceClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;
using Quartz.Listener;
using Xunit;

namespace Galritec.Tests
{
    [CollectionDefinition("Ecommerce", DisableParallelization = true)]
    public class EcommerceCollection : ICollectionFixture<EcommerceFixture>
    {
    }

    /// <summary>
    /// The e-commerce jobs of user 1 of Ecommerce/Settings.json on one SQL stand-in (tables of
    /// Ecommerce/Erp) and one cloud stand-in (data of Ecommerce/Cloud). The Sync job's run from the
    /// service start is made once, by the first test that needs it.
    /// </summary>
    public sealed class EcommerceFixture : IDisposable
    {
        private readonly IScheduler _Scheduler;

        public EcommerceFixture()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "ecommerce-registry-" + Guid.NewGuid().ToString("N")));
            Sql = new SqlServerStandIn();
            Cloud = new CloudStandIn();
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var source = Path.Combine(root, "tests", "Galritec.Tests", "Ecommerce");
            foreach (var file in Directory.GetFiles(Path.Combine(source, "Erp")))
                File.Copy(file, Path.Combine(Sql.DataFolder, Path.GetFileName(file)));
            foreach (var file in Directory.GetFiles(Path.Combine(source, "Cloud")))
                File.Copy(file, Path.Combine(Cloud.DataFolder, Path.GetFileName(file)));

            // The engine takes the cloud URL and the error-mail address from appSettings. Mono builds
            // AppSettings anew on each read from the configuration it keeps: the keys go there.
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var settings = ((System.Configuration.Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            foreach (var (key, value) in new[] { ("CloudUrl", Cloud.BaseUrl), ("ElasticEmailUrl", Cloud.BaseUrl + "/mailer/send") })
            {
                settings.Remove(key);
                settings.Add(key, value);
            }

            Images = Directory.CreateDirectory(Path.Combine(Sql.DataFolder, "images", "send")).Parent.FullName;
            Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, File.ReadAllText(Path.Combine(source, "Settings.json"))
                .Replace("{LocalServer}", "127.0.0.1," + Sql.Port).Replace("{Images}", Images));

            _Scheduler = new StdSchedulerFactory(new NameValueCollection { ["quartz.scheduler.instanceName"] = "EcommerceTests" }).GetScheduler().Result;
            _Scheduler.Start().Wait();
            SyncRun = new Lazy<Run>(() => Watch(() =>
            {
                RunJob("Sync", "Ecommerce");
                // Each order's status and handling calls go on a pool thread of their own.
                SpinWait.SpinUntil(() => Cloud.Journal().Count(it => (string)it["Operation"] == "StartEcommerceHandling") == 4, 10000);
            }));
        }

        public SqlServerStandIn Sql { get; }

        public CloudStandIn Cloud { get; }

        public string Images { get; }

        public Lazy<Run> SyncRun { get; }

        /// <summary>
        /// Runs the job named name + "1" in group group + "1" of class Ecommerce, as SchedulerManager
        /// schedules it for user 1, and waits until it ends.
        /// </summary>
        public void RunJob(string name, string group)
        {
            var done = new Done();
            var key = new JobKey(name + "1", group + "1");
            _Scheduler.ListenerManager.AddJobListener(done, KeyMatcher<JobKey>.KeyEquals(key));
            _Scheduler.ScheduleJob(JobBuilder.Create<Ecommerce>().WithIdentity(key).UsingJobData("IdUser", 1).Build(), TriggerBuilder.Create().StartNow().Build()).Wait();
            Assert.True(done.Ended.Wait(TimeSpan.FromMinutes(3)));
            _Scheduler.ListenerManager.RemoveJobListener(done.Name);
        }

        /// <summary>
        /// The Ecommerce object the manual entry points run on: user 1 of the settings and its client.
        /// </summary>
        public Ecommerce Manual()
        {
            var user = JsonConvert.DeserializeObject<DefaultSettings>(Settings.Get(RegisterWindowsKeyName._keYNameListByUsers)).ListUserSettings.Single(it => it.IdUser == 1);
            return new Ecommerce { ManagerUser = user, Client = new GalritecServiceClient(user.RemoteUrl, user.ClientToken.RemoteUsername, user.ClientToken.RemotePassword, user.ClientToken.ClientId) };
        }

        /// <summary>
        /// What action made the stand-ins record: cloud calls, SQL journal lines and the files of
        /// the uploads it finished.
        /// </summary>
        public Run Watch(Action action)
        {
            var uploads = Path.Combine(Cloud.DataFolder, "uploads");
            var before = Directory.Exists(uploads) ? Directory.GetDirectories(uploads) : new string[0];
            var (cloud, sql) = (Cloud.Journal().Count, Sql.Journal().Length);
            action();
            var after = Directory.Exists(uploads) ? Directory.GetDirectories(uploads) : new string[0];
            return new Run(Cloud.Journal().Skip(cloud).ToList(), Sql.Journal().Skip(sql).ToList(), after.Except(before).SelectMany(Directory.GetFiles).ToList());
        }

        public void Dispose()
        {
            _Scheduler.Shutdown(true).Wait();
            Cloud.Dispose();
            Sql.Dispose();
        }

        public class Run
        {
            public Run(List<JObject> cloud, List<string> sql, List<string> files)
            {
                (Cloud, Sql, Files) = (cloud, sql, files);
            }

            public List<JObject> Cloud { get; }

            public List<string> Sql { get; }

            public List<string> Files { get; }

            /// <summary>
            /// The requests of the cloud calls of an operation.
            /// </summary>
            public List<JObject> Calls(string operation) => Cloud.Where(it => (string)it["Operation"] == operation).Select(it => (JObject)it["Request"]).ToList();

            /// <summary>
            /// The SQL journal lines that hold every one of the texts.
            /// </summary>
            public List<string> Lines(params string[] texts) => Sql.Where(line => texts.All(line.Contains)).ToList();
        }

        private class Done : JobListenerSupport
        {
            public override string Name => "EcommerceDone";

            public ManualResetEventSlim Ended { get; } = new ManualResetEventSlim();

            public override Task JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException, CancellationToken cancellationToken = default(CancellationToken))
            {
                Ended.Set();
                return Task.CompletedTask;
            }
        }
    }
}
