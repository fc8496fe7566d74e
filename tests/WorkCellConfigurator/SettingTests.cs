/*
 * Tests that the settings load writes a default setting.json into an empty directory and, when the
 * file exists, takes its values over the defaults while keeping defaults for keys it lacks.
 */
using System;
using System.IO;
using WELDEFEN.WorkCellConfigurator;
using Xunit;

namespace WELDEFEN.Tests.WorkCellConfigurator
{
    public class SettingTests : ConfiguratorTest
    {
        [Fact]
        public void InitSetting_WritesDefaultsWhenMissingAndReadsTheFileOverThem()
        {
            // The setting directory is restored and reloaded in finally so that later tests see
            // their usual settings even if an assert fails.
            string dir = Global.SettingDir;
            try
            {
                Global.SettingDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Global.InitSetting();
                string file = Path.Combine(Global.SettingDir, "setting.json");
                // JSON escapes backslashes, so the default crash report path is searched for with
                // each backslash doubled.
                Assert.Contains(Path.Combine(Global.SettingDir, "CrashReports").Replace("\\", "\\\\"), File.ReadAllText(file));
                Assert.Equal(Path.Combine(Global.SettingDir, "Logs"), Global.Setting.LogDir);

                // The file sets only LogDir; the crash report directory keeps its default and the
                // logger follows the new log directory.
                File.WriteAllText(file, "{ \"LogDir\": \"/var/log/cell\" }");
                Global.InitSetting();
                Assert.Equal("/var/log/cell", Global.Setting.LogDir);
                Assert.Equal(Path.Combine(Global.SettingDir, "CrashReports"), Global.Setting.CrashReportDir);
                Assert.Equal("/var/log/cell", LotusAPI.Logger.LogDirectory);
            }
            finally
            {
                Global.SettingDir = dir;
                Global.InitSetting();
            }
        }
    }
}
