using System;
using System.IO;
using System.Linq;
using WELDEFEN.Common.WorkCell;
using WELDEFEN.WorkCellConfigurator;

namespace WELDEFEN.Tests.WorkCellConfigurator
{
    /// <summary>
    /// The configurator's settings and configurations live in a folder of the test run.
    /// </summary>
    public abstract class ConfiguratorTest : UiTest
    {
        private static FormMain _main;

        static ConfiguratorTest()
        {
            Global.SettingDir = Path.Combine(Path.GetTempPath(), "wcc-" + Guid.NewGuid().ToString("N"));
        }

        public override void Dispose()
        {
            base.Dispose();
            Global.RobotServers.Cast<HwServerBase>().Concat(Global.PlcServers).Concat(Global.ScannerServers).ToList().ForEach(x => x.Stop());
        }

        /// <summary>
        /// The main window as Program starts it; one for the whole run, since the first one made
        /// serves the "SHOW" pipe.
        /// </summary>
        protected static FormMain Main
        {
            get
            {
                if (_main == null || _main.IsDisposed)
                {
                    _main = new FormMain();
                    _main.Show();
                    Kept.Add(_main);
                }
                return _main;
            }
        }
    }
}
