// Stand-in for the Lenovo Vantage host SDK: its logger and JSON helpers.
using System;
using System.IO;
using Newtonsoft.Json;

namespace Lenovo.VantageService.Utilities.LogUtil
{
    public class Logger
    {
        public enum Level
        {
            SEVERITY_INFO
        }

        private static Writers.FileWriter writer;

        public static void Setup(Writers.FileWriter fileWriter, Level level)
        {
            writer = fileWriter;
        }

        public static void Error(string message)
        {
            writer?.WriteLine("ERROR " + message);
        }
    }
}

namespace Lenovo.VantageService.Utilities.LogUtil.Writers
{
    /// <summary>Appends lines to NAME.log in the temporary folder.</summary>
    public class FileWriter
    {
        private readonly string path;

        public FileWriter(string name)
        {
            path = Path.Combine(Path.GetTempPath(), name + ".log");
        }

        public void WriteLine(string line)
        {
            lock (this)
            {
                File.AppendAllText(path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {line}{Environment.NewLine}");
            }
        }
    }
}

namespace Lenovo.VantageService.Utilities.SerializeUtil
{
    public class Serialization<T>
    {
        public static T FromJson(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
