// Stand-in for LotusAPI's Logger: each line goes to the listeners (the log view) and to a dated
// file in LogDirectory.
using System;
using System.IO;

namespace LotusAPI
{
    public static class Logger
    {
        private static readonly object _fileLock = new object();

        /// <summary>
        /// Folder of the dated log files: LotusAPI/Logs in the user's application data, unless the
        /// program points it at its setting.
        /// </summary>
        public static string LogDirectory { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LotusAPI", "Logs");

        /// <summary>
        /// Raised with each logged line, on the thread that logged it.
        /// </summary>
        public static event Action<string> LineLogged;

        public static void Error(string message) => Write("ERROR", message);

        public static void Warn(string message) => Write("WARN", message);

        public static void Trace(string message) => Write("TRACE", message);

        private static void Write(string level, string message)
        {
            string line = $"{DateTime.Now:HH:mm:ss.fff} [{level}] {message}";
            lock (_fileLock)
            {
                try
                {
                    Directory.CreateDirectory(LogDirectory);
                    File.AppendAllText(Path.Combine(LogDirectory, $"{DateTime.Now:yyyy-MM-dd}.log"), line + Environment.NewLine);
                }
                catch (IOException)
                {
                    // A log file that can't be written must not stop the program; the line still reaches the view.
                }
            }
            LineLogged?.Invoke(line);
        }
    }
}
