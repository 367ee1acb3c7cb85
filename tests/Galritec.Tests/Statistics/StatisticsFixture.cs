using System;
using System.Collections.Generic;
using System.Linq;
using Galritec.Integrador.Framework;
using Galritec.Shared;
using Newtonsoft.Json;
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

    public sealed class StatisticsFixture : StandInFixture
    {
        public StatisticsFixture() : base("Statistics", 5)
        {
        }

        /// <summary>
        /// The statistics worker of user 5, built as the settings program builds a manual run.
        /// </summary>
        public IStatisticsBase Manual()
        {
            var user = User;
            return new FactoryIntegrator(user, Client(user)).CreateNew<StatisticsV1>();
        }

        /// <summary>
        /// Runs the Statistics job of user 5 as SchedulerManager schedules it and waits until it ends.
        /// </summary>
        public void RunJob() => RunJob<Statistics>("Statistics", "Statistics");

        /// <summary>
        /// The cloud operations ("Operation request") and the SQL batches and calls made while action ran.
        /// </summary>
        public new (List<string> Cloud, List<string> Sql) Watch(Action action)
        {
            var run = base.Watch(action);
            return (run.Cloud.Select(it => it["Operation"] + " " + it["Request"].ToString(Formatting.None)).ToList(), run.Sql);
        }
    }
}
