using System;
using System.Collections.Generic;
using System.IO;
using Galritec.Integrador.Framework;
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

    public sealed class JobsFixture : StandInFixture
    {
        public JobsFixture() : base("Jobs", 1)
        {
            File.WriteAllBytes(Path.Combine(Images, "send", "P001_AZ.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(Images, "send", "P002_PT.jpeg"), new byte[] { 0xFF, 0xD8, 0xFF, 4, 5, 6 });
        }

        /// <summary>
        /// Runs the Loyalty job of user 1 named name + "1" in group "Loyalty1" and waits until it ends.
        /// </summary>
        public void RunJob(string name) => RunJob<Loyalty>(name, "Loyalty");

        /// <summary>
        /// Runs a manual entry point of Loyalty with user 1 of the settings, as the settings program does.
        /// </summary>
        public Loyalty Manual(Action<Loyalty> upload)
        {
            var loyalty = new Loyalty { ManagerUser = User };
            upload(loyalty);
            return loyalty;
        }

        /// <summary>
        /// The files the cloud stand-in kept in the uploads made while action ran, and the SQL
        /// batches and calls sent meanwhile.
        /// </summary>
        public new (List<string> Files, List<string> Sql) Watch(Action action)
        {
            var run = base.Watch(action);
            return (run.Files, run.Sql);
        }
    }
}
