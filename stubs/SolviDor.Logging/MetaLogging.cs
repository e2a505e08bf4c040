// Stand-in for the SolviDor.Logging library, which no package registry serves: a small file
// logger with only the members this program calls.
using System;
using System.IO;

namespace SolviDor.Logging
{
    public class MetaLogging
    {
        private static readonly MetaLogging instance = new MetaLogging();

        private string logFile;

        public static MetaLogging Instance()
        {
            return instance;
        }

        /// <summary>
        /// Logs to directory/name.log; a null or empty directory leaves file logging off. The
        /// level and the last flag are accepted and not used by this stand-in.
        /// </summary>
        public void InitFileLogging(string level, string name, string directory, bool flag)
        {
            if (string.IsNullOrEmpty(directory))
            {
                return;
            }

            Directory.CreateDirectory(directory);
            logFile = Path.Combine(directory, name + ".log");
        }

        public void LogError(string message, Exception exception)
        {
            if (logFile != null)
            {
                File.AppendAllText(logFile, $"{DateTime.Now:O} ERROR {message}: {exception}{Environment.NewLine}");
            }
        }
    }
}
