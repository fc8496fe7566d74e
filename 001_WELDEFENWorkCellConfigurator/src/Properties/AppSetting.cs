namespace WELDEFEN.WorkCellConfigurator.Properties
{
    /// <summary>
    /// The program's settings, kept as JSON in Global.SettingDir.
    /// </summary>
    public class AppSetting
    {
        public string LogDir { get; set; }
        public string CrashReportDir { get; set; }
    }
}
