/*
 * Starts SqlServerStandIn.exe under mono with port 0 and a new temporary data folder, reads the
 * port it prints, and builds a connection string from that port. Tables are CSV files in the
 * folder, and journal.log there lists the commands received. Dispose kills the process and then
 * deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Galritec.Tests
{
    /// <summary>
    /// Runs the SQL Server stand-in (stubs/SqlServer) on a free port with its own temporary data
    /// folder: tables are CSV files written with WriteTable, and Journal returns what was sent.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        private readonly Process _process;

        public SqlServerStandIn()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
            var root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until it finds a folder that holds "stubs", which
            // locates the built executable.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var exe = Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net48", "SqlServerStandIn.exe");
            _process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" 0 \"{DataFolder}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the process prints its first line; the port is the text after the last
            // comma, so "...127.0.0.1,51234" gives 51234.
            var line = _process.StandardOutput.ReadLine(); // "... listening on 127.0.0.1,<port>"
            Port = int.Parse(line.Substring(line.LastIndexOf(',') + 1));
        }

        public int Port { get; }
        public string DataFolder { get; }
        public string ConnectionString => $"Data Source=127.0.0.1,{Port};Initial Catalog=ERP;User Id=sa;Password=x";

        public void WriteTable(string name, string csv) => File.WriteAllText(Path.Combine(DataFolder, name + ".csv"), csv);

        public string[] Journal()
        {
            var file = Path.Combine(DataFolder, "journal.log");
            // Before anything has been logged there is no file, and an empty array is returned.
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        public void Dispose()
        {
            // The process is killed and awaited before the folder is deleted, so no file in it is
            // still held open.
            _process.Kill();
            _process.WaitForExit();
            Directory.Delete(DataFolder, true);
        }
    }
}
