// Stand-in for SQL Server (the local ERP database), for tests and local runs: a small TDS 7.4 server
// on 127.0.0.1 that accepts any login. Every batch, RPC call (with its parameter values) and
// bulk-copied row goes as one line into <datafolder>/journal.log. A text with "FROM <name>" is
// answered with the rows of <datafolder>/<name>.csv; it does not parse or run SQL.
// Usage: mono SqlServerStandIn.exe <port> <datafolder>   (port 0 picks a free one; the port in use
// is printed on the first line of the output).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Galritec.Stubs.SqlServer
{
    public static class Program
    {
        private static string _dataFolder;
        private static readonly object _journalLock = new object();

        public static void Main(string[] args)
        {
            _dataFolder = args[1];
            Directory.CreateDirectory(_dataFolder);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SqlServerStandIn listening on 127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }

        public static void Journal(string line)
        {
            lock (_journalLock)
                File.AppendAllText(Path.Combine(_dataFolder, "journal.log"), Regex.Replace(line, @"\r?\n|\r", " ") + "\n");
        }

        /// <summary>
        /// The name after the first FROM in the text, without brackets or schema; null if none.
        /// </summary>
        public static string FindFrom(string text)
        {
            var m = Regex.Match(text ?? "", @"\bFROM\s+([\w\.\[\]#@]+)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value.Split('.').Last().Trim('[', ']') : null;
        }

        /// <summary>
        /// The rows of <name>.csv in the data folder (name matched ignoring case); null if there is
        /// no such file. Column types: int, decimal, datetime or bit when every non-empty cell
        /// parses as one, else nvarchar; an empty cell is NULL.
        /// </summary>
        public static Table LoadTable(string name)
        {
            var file = name == null ? null : Directory.GetFiles(_dataFolder, "*.csv")
                .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
            if (file == null)
                return null;
            var lines = ParseCsv(File.ReadAllText(file));
            var inv = CultureInfo.InvariantCulture;
            var table = new Table(lines[0].ToArray());
            var cells = lines.Skip(1).Select(l => table.Names.Select((_, c) => c < l.Count && l[c] != "" ? l[c] : null).ToArray()).ToList();
            for (int c = 0; c < table.Names.Length; c++)
            {
                var values = cells.Select(r => r[c]).Where(v => v != null).ToList();
                table.Types[c] = values.Count == 0 ? 's'
                    : values.All(v => int.TryParse(v, NumberStyles.Integer, inv, out _)) ? 'i'
                    : values.All(v => decimal.TryParse(v, NumberStyles.Number, inv, out _)) ? 'd'
                    : values.All(v => DateTime.TryParse(v, inv, DateTimeStyles.None, out _)) ? 't'
                    : values.All(v => bool.TryParse(v, out _)) ? 'b' : 's';
            }
            foreach (var r in cells)
                table.Rows.Add(r.Select((v, c) => v == null ? null
                    : table.Types[c] == 'i' ? int.Parse(v, inv)
                    : table.Types[c] == 'd' ? decimal.Parse(v, NumberStyles.Number, inv)
                    : table.Types[c] == 't' ? DateTime.Parse(v, inv)
                    : table.Types[c] == 'b' ? bool.Parse(v) : (object)v).ToArray());
            for (int c = 0; c < table.Names.Length; c++)
                table.Scales[c] = table.Rows.Select(r => r[c]).OfType<decimal>().Select(d => (decimal.GetBits(d)[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
            return table;
        }

        private static List<List<string>> ParseCsv(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted && ch == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    cell.Append(text[++i]);
                else if (ch == '"')
                    quoted = !quoted;
                else if (quoted || (ch != ',' && ch != '\n' && ch != '\r'))
                    cell.Append(ch);
                else if (ch != '\r')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    if (ch == '\n')
                    {
                        rows.Add(row);
                        row = new List<string>();
                    }
                }
            }
            if (cell.Length > 0 || row.Count > 0)
            {
                row.Add(cell.ToString());
                rows.Add(row);
            }
            return rows;
        }

        public static string Format(object v)
        {
            return v == null ? "NULL"
                : v is string s ? "'" + s + "'"
                : v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
                : v is byte[] b ? "0x" + BitConverter.ToString(b).Replace("-", "")
                : v is bool x ? (x ? "1" : "0")
                : Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }

    public class Table
    {
        public readonly string[] Names;
        /// <summary>i = int, d = decimal, t = datetime, b = bit, s = nvarchar.</summary>
        public readonly char[] Types;
        /// <summary>The scale of each decimal column.</summary>
        public readonly int[] Scales;
        public readonly List<object[]> Rows = new List<object[]>();

        public Table(string[] names, params char[] types)
        {
            Names = names;
            Types = types.Length > 0 ? types : new char[names.Length];
            Scales = new int[names.Length];
        }
    }
}
