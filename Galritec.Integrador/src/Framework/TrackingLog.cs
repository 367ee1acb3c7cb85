using System;
using System.IO;
using Galritec.Cloud.Model;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// The tracking log: one plain text file per user (its remote username) in the Log folder of
    /// the program, plus one per service class and one for lines without a user.
    /// </summary>
    public static class TrackingLog
    {
        public enum TypeClassIntegrador
        {
            GalritecService,
            Ecommerce
        }

        private static readonly object _Lock = new object();

        public static void SaveLog(string message)
        {
            SaveLog(null, message, false);
        }

        public static void SaveLog(string message, bool isError)
        {
            SaveLog(null, message, isError);
        }

        public static void SaveLog(ManagerUserModel user, string message)
        {
            SaveLog(user, message, false);
        }

        public static void SaveLog(TypeClassIntegrador type, string message)
        {
            Write(type.ToString(), message, false);
        }

        public static void SaveLog(ManagerUserModel user, string message, bool isError)
        {
            Write(user?.ClientToken?.RemoteUsername ?? "Integrador", message, isError);
        }

        private static void Write(string name, string message, bool isError)
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {(isError ? "ERRO" : "INFO")} {message}{Environment.NewLine}";
            lock (_Lock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, name + ".log"), line);
            }
        }
    }
}
