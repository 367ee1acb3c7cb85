using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Galritec.Tests
{
    /// <summary>
    /// Test helper: runs the cloud web API stand-in (stubs/CloudApi) under mono on a free port with
    /// an empty temp data folder, against the Azurite that tests/run.sh starts (AZURITE_PORT, else
    /// 10000). Write its data files with Write; Journal reads what it recorded.
    /// </summary>
    public sealed class CloudStandIn : IDisposable
    {
        public static readonly string AzureConnectionString = "DefaultEndpointsProtocol=http;AccountName=devstoreaccount1;AccountKey=Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==;BlobEndpoint=http://127.0.0.1:" + (Environment.GetEnvironmentVariable("AZURITE_PORT") ?? "10000") + "/devstoreaccount1;";

        private readonly Process _Process;

        public CloudStandIn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            this.BaseUrl = "http://127.0.0.1:" + port;
            this.DataFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cloud-" + Guid.NewGuid().ToString("N"))).FullName;
            var exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(CloudStandIn).Assembly.CodeBase).LocalPath), "CloudApiStandIn.exe");
            this._Process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{this.DataFolder}\" \"{AzureConnectionString}\"") { UseShellExecute = false });

            for (var i = 0; i < 300; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("O stand-in da API não iniciou.");
        }

        public string BaseUrl { get; }

        public string DataFolder { get; }

        public string JournalPath => Path.Combine(this.DataFolder, "journal.jsonl");

        public List<JObject> Journal() => File.Exists(this.JournalPath) ? File.ReadAllLines(this.JournalPath).Select(JObject.Parse).ToList() : new List<JObject>();

        /// <summary>
        /// Writes a data file of the stand-in, e.g. Write("users.json", new[] { new { UserName, Password, TenantId } }).
        /// </summary>
        public void Write(string file, object content) => File.WriteAllText(Path.Combine(this.DataFolder, file), JsonConvert.SerializeObject(content));

        public void Dispose()
        {
            this._Process.Kill();
            this._Process.WaitForExit();
            Directory.Delete(this.DataFolder, true);
        }
    }
}
