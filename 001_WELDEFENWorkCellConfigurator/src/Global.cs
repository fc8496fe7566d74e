using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.HW;
using LotusAPI.OS;
using LotusAPI.Robotics.Graph;
using Newtonsoft.Json;
using WELDEFEN.Common.WorkCell;
using WELDEFEN.WorkCellConfigurator.Properties;

namespace WELDEFEN.WorkCellConfigurator
{
    /// <summary>
    /// The program's shared state: its settings, the cell's hardware servers and the open work cell.
    /// </summary>
    public static class Global
    {
        private static readonly List<Subscriber_<RobotPose>> _robotSubs = new List<Subscriber_<RobotPose>>();

        /// <summary>
        /// The servers that the last Load of each configuration started.
        /// </summary>
        private static readonly Dictionary<string, List<HwServerBase>> _loaded = new Dictionary<string, List<HwServerBase>>();

        /// <summary>
        /// The folder of the settings, the three hardware configurations and the layout.
        /// </summary>
        public static string SettingDir { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WELDEFEN", "WorkCellConfigurator");

        public static AppSetting Setting { get; private set; }

        public static WorkCellGraph Graph { get; set; }

        public static DockContentWorkCellView3D WorkCellView3D { get; set; }

        public static List<RobotServer> RobotServers { get; set; } = new List<RobotServer>();
        public static List<PlcServer> PlcServers { get; set; } = new List<PlcServer>();
        public static List<ScannerServer> ScannerServers { get; set; } = new List<ScannerServer>();

        public static List<PlcInfo> PlcInfos => PlcServers.Select(x => new PlcInfo { Name = x.Name }).ToList();
        public static List<ScannerInfo> ScannerInfos => ScannerServers.Select(x => new ScannerInfo { Name = x.Name }).ToList();

        /// <summary>
        /// Reads setting.json in SettingDir; what it lacks keeps its default, and a missing file is
        /// written with the defaults. The logger writes to the setting's log folder.
        /// </summary>
        public static void InitSetting()
        {
            string file = Path.Combine(SettingDir, "setting.json");
            Setting = new AppSetting { LogDir = Path.Combine(SettingDir, "Logs"), CrashReportDir = Path.Combine(SettingDir, "CrashReports") };
            if (File.Exists(file))
            {
                JsonConvert.PopulateObject(File.ReadAllText(file), Setting);
            }
            else
            {
                Directory.CreateDirectory(SettingDir);
                File.WriteAllText(file, JsonConvert.SerializeObject(Setting, Formatting.Indented));
            }
            Logger.LogDirectory = Setting.LogDir;
        }

        /// <summary>
        /// Loads the three configurations and starts their servers.
        /// </summary>
        public static void Init()
        {
            LoadRobotConfigs();
            LoadPlcConfigs();
            LoadScannerConfigs();
        }

        /// <summary>
        /// Stops the subscriptions and the servers, then ends the program.
        /// </summary>
        public static void Terminate()
        {
            StopRobotSubs();
            RobotServers.ForEach(x => x.Stop());
            PlcServers.ForEach(x => x.Stop());
            ScannerServers.ForEach(x => x.Stop());
            Application.Exit();
        }

        public static void SaveRobotConfigs() => Save("RobotConfigs", RobotServers);
        public static void SavePlcConfigs() => Save("PlcConfigs", PlcServers);
        public static void SaveScannerConfigs() => Save("ScannerConfigs", ScannerServers);

        public static void LoadRobotConfigs() => RobotServers = Load("RobotConfigs", RobotServers);
        public static void LoadPlcConfigs() => PlcServers = Load("PlcConfigs", PlcServers);
        public static void LoadScannerConfigs() => ScannerServers = Load("ScannerConfigs", ScannerServers);

        private static string ConfigFile(string name) => Path.Combine(SettingDir, name + ".json");

        private static void Save<T>(string name, List<T> servers)
        {
            Directory.CreateDirectory(SettingDir);
            File.WriteAllText(ConfigFile(name), JsonConvert.SerializeObject(servers, Formatting.Indented));
        }

        /// <summary>
        /// Stops the old servers and those that the last Load of the file started, then inits and
        /// starts the ones in the file; no file, no servers.
        /// </summary>
        private static List<T> Load<T>(string name, List<T> old) where T : HwServerBase
        {
            old.ForEach(x => x.Stop());
            if (_loaded.TryGetValue(name, out var started)) started.ForEach(x => x.Stop());
            string file = ConfigFile(name);
            var servers = File.Exists(file) ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(file)) ?? new List<T>() : new List<T>();
            foreach (var server in servers)
            {
                server.Init();
                server.Start();
            }
            _loaded[name] = new List<HwServerBase>(servers);
            return servers;
        }

        /// <summary>
        /// Subscribes to each robot server's pose, in place of any earlier subscriptions; each pose
        /// moves that robot's object in the 3D view.
        /// </summary>
        public static void SetupRobotSubs()
        {
            StopRobotSubs();
            foreach (var robot in RobotServers)
            {
                string name = robot.Name;
                var sub = new Subscriber_<RobotPose>("RobotPoseView", $"/{name}/pose");
                sub.SetOnDataReceived(pose =>
                {
                    try
                    {
                        var view = WorkCellView3D;
                        view?.BeginInvoke(new Action(() =>
                        {
                            view.SceneView.Scene.Add(name).Position = new[] { (float)pose.X, (float)pose.Y, (float)pose.Z };
                            view.SceneView.Render();
                        }));
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.Message);
                        Logger.Trace(ex.StackTrace);
                    }
                });
                sub.Start();
                _robotSubs.Add(sub);
            }
        }

        public static void StopRobotSubs()
        {
            _robotSubs.ForEach(x => x.Dispose());
            _robotSubs.Clear();
        }
    }
}
