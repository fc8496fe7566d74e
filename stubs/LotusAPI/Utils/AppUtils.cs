// Stand-in for LotusAPI.Utils' AppUtils: unhandled exceptions are written to a crash report file.
using System;
using System.IO;
using System.Windows.Forms;

namespace LotusAPI.Utils
{
    public static class AppUtils
    {
        /// <summary>
        /// From now on each unhandled exception, of the UI thread too when catchUiExceptions is
        /// set, is written to a dated file in reportDir.
        /// </summary>
        public static void SetupCrashResport(string reportDir, bool catchUiExceptions)
        {
            AppDomain.CurrentDomain.UnhandledException += (s, e) => WriteReport(reportDir, e.ExceptionObject as Exception);
            if (catchUiExceptions)
            {
                Application.ThreadException += (s, e) => WriteReport(reportDir, e.Exception);
            }
        }

        private static void WriteReport(string reportDir, Exception ex)
        {
            Directory.CreateDirectory(reportDir);
            File.WriteAllText(Path.Combine(reportDir, $"crash_{DateTime.Now:yyyyMMdd_HHmmss_fff}.txt"), ex?.ToString() ?? "Unknown error");
            Logger.Error(ex?.Message);
        }
    }
}
