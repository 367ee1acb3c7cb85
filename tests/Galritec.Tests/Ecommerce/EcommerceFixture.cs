using System;
using System.Linq;
using System.Threading;
using Galritec.Integrador.Framework;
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
    public sealed class EcommerceFixture : StandInFixture
    {
        public EcommerceFixture() : base("Ecommerce", 1)
        {
            // The error mails go to the cloud stand-in too.
            AppSetting("ElasticEmailUrl", Cloud.BaseUrl + "/mailer/send");
            SyncRun = new Lazy<Run>(() => Watch(() =>
            {
                RunJob("Sync", "Ecommerce");
                // Each order's status and handling calls go on a pool thread of their own.
                SpinWait.SpinUntil(() => Cloud.Journal().Count(it => (string)it["Operation"] == "StartEcommerceHandling") == 4, 10000);
            }));
        }

        public Lazy<Run> SyncRun { get; }

        /// <summary>
        /// Runs the job named name + "1" in group group + "1" of class Ecommerce and waits until it ends.
        /// </summary>
        public void RunJob(string name, string group) => RunJob<Ecommerce>(name, group);

        /// <summary>
        /// The Ecommerce object the manual entry points run on: user 1 of the settings and its client.
        /// </summary>
        public Ecommerce Manual()
        {
            var user = User;
            return new Ecommerce { ManagerUser = user, Client = Client(user) };
        }
    }
}
