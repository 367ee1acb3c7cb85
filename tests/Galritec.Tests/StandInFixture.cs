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
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;
using Quartz.Listener;
using Xunit;

namespace Galritec.Tests
{
    /// <summary>
    /// What the job fixtures share: a registry of their own, one SQL stand-in (tables of
    /// folder/Erp) and one cloud stand-in (data of folder/Cloud), folder/Settings.json in the
    /// registry, and a scheduler that runs the jobs of one user as SchedulerManager schedules them.
    /// </summary>
    public abstract class StandInFixture : IDisposable
    {
        private readonly int _User;
        private readonly IScheduler _Scheduler;

        protected StandInFixture(string folder, int user)
        {
            _User = user;
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), folder.ToLowerInvariant() + "-registry-" + Guid.NewGuid().ToString("N")));
            Sql = new SqlServerStandIn();
            Cloud = new CloudStandIn();
            var source = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(source, "stubs")))
                source = Path.GetDirectoryName(source.TrimEnd(Path.DirectorySeparatorChar));
            source = Path.Combine(source, "tests", "Galritec.Tests", folder);
            foreach (var (from, to) in new[] { ("Erp", Sql.DataFolder), ("Cloud", Cloud.DataFolder) })
                foreach (var file in Directory.GetFiles(Path.Combine(source, from)))
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            AppSetting("CloudUrl", Cloud.BaseUrl);
            AppSetting("ElasticEmailUrl", Cloud.BaseUrl + "/mailer/send");
            Images = Directory.CreateDirectory(Path.Combine(Sql.DataFolder, "images", "send")).Parent.FullName;
            Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, File.ReadAllText(Path.Combine(source, "Settings.json"))
                .Replace("{LocalServer}", "127.0.0.1," + Sql.Port).Replace("{Images}", Images));
            _Scheduler = new StdSchedulerFactory(new NameValueCollection { ["quartz.scheduler.instanceName"] = folder + "Tests" }).GetScheduler().Result;
            _Scheduler.Start().Wait();
        }

        public SqlServerStandIn Sql { get; }

        public CloudStandIn Cloud { get; }

        public string Images { get; }

        /// <summary>
        /// The fixture's user, read anew from the settings in the registry.
        /// </summary>
        public ManagerUserModel User => JsonConvert.DeserializeObject<DefaultSettings>(Settings.Get(RegisterWindowsKeyName._keYNameListByUsers)).ListUserSettings.Single(it => it.IdUser == _User);

        protected static GalritecServiceClient Client(ManagerUserModel user) => new GalritecServiceClient(user.RemoteUrl, user.ClientToken.RemoteUsername, user.ClientToken.RemotePassword, user.ClientToken.ClientId);

        /// <summary>
        /// The engine reads appSettings (CloudUrl, ...): Mono builds AppSettings anew on each read
        /// from the configuration it keeps for this process, so the key goes there.
        /// </summary>
        protected static void AppSetting(string key, string value)
        {
            var system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var settings = ((Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            settings.Remove(key);
            settings.Add(key, value);
        }

        /// <summary>
        /// Runs the job of class T named name + user in group group + user, as SchedulerManager
        /// schedules it, and waits until it ends.
        /// </summary>
        protected void RunJob<T>(string name, string group) where T : IJob
        {
            var done = new Done();
            var key = new JobKey(name + _User, group + _User);
            _Scheduler.ListenerManager.AddJobListener(done, KeyMatcher<JobKey>.KeyEquals(key));
            _Scheduler.ScheduleJob(JobBuilder.Create<T>().WithIdentity(key).UsingJobData("IdUser", _User).Build(), TriggerBuilder.Create().StartNow().Build()).Wait();
            Assert.True(done.Ended.Wait(TimeSpan.FromMinutes(3)));
            _Scheduler.ListenerManager.RemoveJobListener(done.Name);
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
            // rm: with MONO_IOMAP, Mono cannot remove the folder named "C:\Galritec\..." that preview makes.
            System.Diagnostics.Process.Start("rm", $"-rf \"{Images}\"").WaitForExit();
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
            public override string Name => "Done";

            public ManualResetEventSlim Ended { get; } = new ManualResetEventSlim();

            public override Task JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException, CancellationToken cancellationToken = default(CancellationToken))
            {
                Ended.Set();
                return Task.CompletedTask;
            }
        }
    }
}
