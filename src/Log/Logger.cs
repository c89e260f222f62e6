using System;
using System.IO;
using System.Reflection;
using Torritix.Services.PHome.Setting;

namespace Torritix.Services.PHome.Log
{
    /// <summary>
    /// Levels of a log event.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Error
    }

    /// <summary>
    /// One shared log for the process: each event is a line appended to
    /// CommonApplicationData\SupportAssist\[entry assembly]-log-file.txt. The file stays open
    /// for the life of the process, so a cleanup that skips locked files leaves it in place.
    /// </summary>
    public class Logger
    {
        private static readonly Logger instance = new Logger();

        /// <summary>
        /// While true, events below the level named by the registry value LogLevel are dropped.
        /// </summary>
        public static bool ReadFromRegistry = true;

        private readonly StreamWriter writer;

        private Logger()
        {
            string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SupportAssist");
            Directory.CreateDirectory(directory);
            // An app domain that the program did not start has no entry assembly.
            Assembly program = Assembly.GetEntryAssembly() ?? typeof(Logger).Assembly;
            string path = Path.Combine(directory, program.GetName().Name + "-log-file.txt");
            // Other app domains of the process, and readers, may open the file as well.
            writer = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
            writer.AutoFlush = true;
        }

        public static Logger GetInstance()
        {
            return instance;
        }

        public void LogEvent(Type source, LogLevel level, string message)
        {
            LogEvent(source.Name, level, message);
        }

        public void LogEvent(string source, LogLevel level, string message)
        {
            LogLevel lowest;
            if (ReadFromRegistry && Enum.TryParse(Settings.GetInstance().LogLevel, true, out lowest) && level < lowest)
            {
                return;
            }
            lock (writer)
            {
                // Another handle (another app domain's logger) may have written since.
                writer.BaseStream.Seek(0, SeekOrigin.End);
                writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}", DateTime.Now, level, source, message);
            }
        }
    }
}
