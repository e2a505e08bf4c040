using System;
using System.IO;

namespace ASignClientAvalonia.Classes
{
    /// <summary>
    /// The settings file on Linux: key=value lines in ASignClient/config under the user's
    /// configuration folder (~/.config).
    /// </summary>
    public class ConfigFile
    {
        public string logpath { get; }

        public ConfigFile()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "ASignClient", "config");
            if (!File.Exists(path))
            {
                return;
            }

            foreach (var line in File.ReadAllLines(path))
            {
                var pair = line.Split('=', 2);
                if (pair.Length == 2 && pair[0].Trim() == "logpath")
                {
                    logpath = pair[1].Trim();
                }
            }
        }
    }
}
