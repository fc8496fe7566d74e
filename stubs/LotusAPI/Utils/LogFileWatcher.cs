// Stand-in for LotusAPI.Utils' LogFileWatcher: tells when a new log file becomes the newest one in
// the log directory.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LotusAPI.Utils
{
    public delegate void LogFileChangedEventHandler();

    public class LogFileWatcher : Component
    {
        private readonly Timer _timer = new Timer { Interval = 60000 };
        private string _newest;

        public LogFileWatcher(IContainer container)
        {
            container?.Add(this);
            _timer.Tick += (s, e) => Check();
        }

        public event LogFileChangedEventHandler LogFileChangedEvent;

        public string LogDirectory { get; set; } = "./Logs/";

        /// <summary>
        /// How often the directory is checked, in milliseconds.
        /// </summary>
        public int Interval
        {
            get => _timer.Interval;
            set => _timer.Interval = value;
        }

        public int LogLevel { get; set; } = 255;

        public void Start()
        {
            _newest = Newest();
            _timer.Start();
        }

        private string Newest() => Directory.Exists(LogDirectory)
            ? new DirectoryInfo(LogDirectory).GetFiles().OrderByDescending(f => f.CreationTimeUtc).ThenByDescending(f => f.Name).FirstOrDefault()?.FullName
            : null;

        private void Check()
        {
            var newest = Newest();
            if (newest == _newest) return;
            _newest = newest;
            LogFileChangedEvent?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
