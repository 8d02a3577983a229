using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DALNOVAN.CmdInterface;

namespace DALNOVAN.IO
{
    /// <summary>
    /// Writes settings files, logs and the log zip. Each Store call replaces the file; the zip
    /// holds the logs and settings files found in LogZipPath.
    /// </summary>
    internal static class DataExporter
    {
        private static readonly string[] LogFileExtensions = { ".log", ".soc", ".sog", ".srefl" };

        static DataExporter()
        {
            LogZipPath = Application.LocalUserAppDataPath;
            LogZipFileName = "Log.zip";
        }

        public static string LogZipPath { get; set; }
        public static string LogZipFileName { get; set; }

        public static void StoreStringList(string filePath, List<string> lines)
        {
            File.WriteAllLines(filePath, lines);
        }

        /// <summary>
        /// One "Name=Value" line per parameter.
        /// </summary>
        public static void StoreXC4Params(string filePath, List<XC4Parameter> paramList)
        {
            File.WriteAllLines(filePath, paramList.Select(p => p.Name + "=" + p.Value));
        }

        /// <summary>
        /// One "ErrCode; Cmd; ErrMsg" line per error.
        /// </summary>
        public static void StoreConfigError(string filePath, List<XC4ConfigError> errList)
        {
            File.WriteAllLines(filePath, errList.Select(e => e.ErrCode + "; " + e.Cmd + "; " + e.ErrMsg.Trim().Replace("\r\n", " ")));
        }

        public static void CreateLogZip()
        {
            string zipPath = Path.Combine(LogZipPath, LogZipFileName);
            File.Delete(zipPath);

            using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                foreach (string file in Directory.GetFiles(LogZipPath))
                {
                    if (LogFileExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                    {
                        zip.CreateEntryFromFile(file, Path.GetFileName(file));
                    }
                }
            }
        }
    }
}
