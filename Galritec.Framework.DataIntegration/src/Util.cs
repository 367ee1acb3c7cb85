/*
 * Downloads a zip archive into a folder, checks every entry name against that folder, then
 * extracts it there; another method prunes files older than three days from a folder. One shared
 * Util instance is created lazily under a lock. Neither method throws: DownloadFile turns any
 * failure into false, and ClearFolder swallows errors.
 */
using Ionic.Zip;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;

namespace Galritec.Framework.DataIntegration
{
    public class Util
    {
        private static Util _instance;

        /// <summary>
        /// Double-checked creation: the unlocked check serves the common case, and the check inside
        /// the lock stops two racing threads from each creating an instance.
        /// </summary>
        public static Util Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                lock(typeof(Util))
                {
                    if (_instance == null)
                    {
                        _instance = new Util();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns true only when the download and every extraction finish; any exception,
        /// including a rejected entry name, gives false.
        /// </summary>
        public bool DownloadFile(string url, string folder, string fileName)
        {
            {
                try
                {
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    // Removes an earlier copy so the read below never opens a stale archive.
                    if (File.Exists(folder + "\\" + fileName))
                    {
                        File.Delete(folder + "\\" + fileName);
                    }
                    WebClient client = new WebClient();
                    client.UseDefaultCredentials = true;
                    client.Proxy = WebRequest.DefaultWebProxy;
                    client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
                    client.Headers.Add("Cache-Control", "no-cache");
                    // A random non-negative number is appended as a query parameter, along with
                    // the no-cache settings, so successive requests use differing URLs and skip
                    // caches.
                    var random = new Random();
                    string randomValueFormat = "{0}?random={1}";
                    string randomValue = Convert.ToString(random.Next());
                    var finalUrl =  string.Format(randomValueFormat, url, randomValue);

                    client.DownloadFile(finalUrl, folder + "\\" + fileName);
                    using (ZipFile zip1 = ZipFile.Read(folder + "\\" + fileName))
                    {
                        string password = "<zip-password>";
                        zip1.Password = password;
                        string baseFolder = Path.GetFullPath(folder);
                        if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            baseFolder += Path.DirectorySeparatorChar;
                        }
                        // All entries are checked before any is extracted, so one bad name leaves
                        // nothing extracted from this archive.
                        foreach (ZipEntry entry in zip1)
                        {
                            if (!IsInsideFolder(baseFolder, entry.FileName))
                            {
                                throw new InvalidDataException("Archive entry lies outside the target folder: " + entry.FileName);
                            }
                        }
                        foreach (ZipEntry entry in zip1)
                        {
                            entry.ExtractWithPassword(folder, ExtractExistingFileAction.OverwriteSilently, password);
                        }
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Resolves the entry against baseFolder, which must end with a separator, and accepts it
        /// only if the result still starts with that folder: "../x.txt" lands in the parent and is
        /// refused, "sub/x.txt" is kept. Empty names pass.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string entryName)
        {
            if (string.IsNullOrEmpty(entryName))
            {
                return true;
            }
            string relative = entryName.Replace('/', Path.DirectorySeparatorChar);
            if (Path.IsPathRooted(relative))
            {
                return false;
            }
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, relative));
            return fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }

            public void ClearFolder(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }

            DirectoryInfo dir = new DirectoryInfo(folder);
            if (dir == null)
            {
                return;
            }

            // The first failed delete ends the loop silently, leaving later files in place.
            try
            {
                // Cutoff is midnight three days before today; a file qualifies if either its
                // creation or last-write time is at or before it.
                var lFileList = dir.GetFiles().Where(it => it.CreationTime <= DateTime.Today.AddDays(-3) || it.LastWriteTime <= DateTime.Today.AddDays(-3)).ToList<FileInfo>();
                foreach (var file in lFileList)
                {
                    file.Delete();
                }
            }
            catch { }
        }
    }
}
