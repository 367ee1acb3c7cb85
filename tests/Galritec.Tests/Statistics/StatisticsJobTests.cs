using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Galritec.Tests
{
    [Collection("Statistics")]
    public class StatisticsJobTests
    {
        private readonly StatisticsFixture _Stats;

        public StatisticsJobTests(StatisticsFixture stats)
        {
            _Stats = stats;
        }

        [Fact]
        public void Probe()
        {
            var (cloud, sql) = _Stats.Watch(() => _Stats.RunJob());
            File.WriteAllLines("/tmp/jobsstats-cloud.txt", cloud);
            File.WriteAllLines("/tmp/jobsstats-sql.txt", sql);
        }
    }
}
