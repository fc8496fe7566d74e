/*
 * Main window of the work cell configurator: it hosts tool views in a docking panel, keeps a
 * single log view, and loads or creates the shared work cell graph held in Global. The constructor
 * loads settings and starts the log watcher and crash reporting. It then restores the dock layout
 * and starts a background thread that listens on a named pipe, so another process can bring this
 * window back from the tray. Closing or minimizing hides the window to the tray, and only ExitApp,
 * after two confirmations, calls Global.Terminate. Tool buttons go through LaunchTool, which
 * either reuses a document by its tab title or creates a numbered one.
 */
using WELDEFEN.Common.WorkCell;
using WELDEFEN.WorkCellConfigurator.Forms;
using LotusAPI;
using LotusAPI.Controls.MDI;
using LotusAPI.Robotics.Graph;
using LotusAPI.Utils;
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace WELDEFEN.WorkCellConfigurator
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private DeserializeDockContent _ddc;      
        /// <summary>
        /// Read only by ReloadLayout; when the file is absent the default layout is used instead.
        /// </summary>
        private string LayoutConfigFile = Global.SettingDir + "/layout.cfg";
        /// <summary>
        /// A single instance for the form's whole life: the layout loader hands back this same
        /// object, and the View menu shows it again rather than creating a new one.
        /// </summary>
        private DockContentLogView _logview = new DockContentLogView();
        /// <summary>
        /// The 3D view's closed handler that the last Open added.
        /// </summary>
        private FormClosedEventHandler _view3DClosed;
        

 
        public FormMain()
        {
            InitializeComponent();
            // Must run before any use of Global.Setting, such as the log directory on the next
            // line.
            Global.InitSetting();
            logFileWatcher.LogDirectory = Global.Setting.LogDir;
            logFileWatcher.LogFileChangedEvent += OnLogFileChanged;
            logFileWatcher.Start();
            // start crash report
            AppUtils.SetupCrashResport(Global.Setting.CrashReportDir, true);
            LotusAPI.Library.Initialize();
            LotusAPI.Registry.SetApplicationName("WELDEFEN.WorkCellConfigurator");
            IsMdiContainer = true;
            SetTheme(this.default_theme);      
            FormClosing += FormMain_FormClosing;
            Global.Init();
            // init tray
            var cmenu = new ContextMenuStrip();
            cmenu.Items.Add("Restore", null, RestoreApp);
            cmenu.Items.Add("Exit", null, ExitApp);
            trayIcon.ContextMenuStrip= cmenu;
            trayIcon.BalloonTipText = Application.ProductName + " minimized to tray";
            trayIcon.DoubleClick += RestoreApp;
            this.Resize += FormMain_Resize;           
            
            // Set before ReloadLayout, because LoadFromXml uses this callback to map persisted
            // names back to content objects.
            _ddc = new DeserializeDockContent(GetContentFromPersistString);
            ReloadLayout();
            Thread t = new Thread(async () =>
            {
                while (true)
                {
                    try
                    {
                        // A new pipe server is made for each client, so one pass of the loop
                        // serves one connection and one line of text.
                        using (var pipeServer = new NamedPipeServerStream(Application.ProductName, PipeDirection.In))
                        using (var reader = new StreamReader(pipeServer))
                        {
                            await pipeServer.WaitForConnectionAsync();
                            string text = reader.ReadLine();
                            if (text == "SHOW")
                            {
                                // Reads happen off the UI thread, so the restore is queued onto
                                // the form's thread with BeginInvoke.
                                this.BeginInvoke(new Action(() => { RestoreApp(null, null); }));
                            }
                        }

                        await Task.Delay(500);
                    }
                    catch (Exception e)
                    {
                        // A failed pass is logged and the loop goes on, so the listener keeps
                        // running after errors.
                        Logger.Error(e.Message);
                        Logger.Trace(e.StackTrace);
                    }

                }
            });
            // A background thread does not keep the process alive after the UI exits.
            t.IsBackground = true;
            t.Start();

        }

        /// <summary>
        /// recieve event logfile change from logfileWatcher
        /// </summary>
        private void OnLogFileChanged()
        {
            try
            {
                // Runs whenever the watcher reports a new log file, so the view shows only the
                // current file's lines.
                _logview?.Clear();                
            }
            catch(Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) => ExitApp(sender, e);
        private void FormMain_Resize(object sender, EventArgs e)
        {
            // Minimizing has the same effect as closing: the window leaves the taskbar and can
            // only be brought back from the tray icon or through the pipe.
            if (WindowState == FormWindowState.Minimized)
            {
                trayIcon.Visible = true;
                trayIcon.ShowBalloonTip(500);
                Hide();
            }
        }
        private void RestoreApp(object sender, EventArgs e)
        {
            // Under Mono, showing a form hidden while minimized raises Resize while it is still
            // minimized, which would hide it again: the handler is off until the state is Normal.
            this.Resize -= FormMain_Resize;
            Show();
            WindowState = FormWindowState.Normal;
            this.Resize += FormMain_Resize;
            trayIcon.Visible = false;
            BringToFront();
        }
        private void ExitApp(object sender, EventArgs e)
        {
            // If either prompt is declined, nothing changes and the app keeps running.
            if (LotusAPI.DialogUtils.AskForConfirmation("Do you want to exit the app?"))
            {
                if(!LotusAPI.DialogUtils.AskForPermission())
                    return;
                // The tray icon goes while the display is still open; under Mono, one left shown
                // is disposed later by a finalizer that fails or holds the process.
                trayIcon.Visible = false;
                Global.Terminate();
            }
        }
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is turned into hiding. Other reasons, such as an
            // application exit or a system shutdown, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                trayIcon.Visible = true;
                trayIcon.ShowBalloonTip(500);
                Hide();
            }
        }
        private WeifenLuo.WinFormsUI.Docking.IDockContent GetContentFromPersistString(string content)
        {
            // Only the log view can be rebuilt from a saved layout. Every other persisted name
            // gets null here, so those documents are not recreated.
            if (content == typeof(DockContentLogView).ToString()) return _logview;         
            return null;
        }

        private void SetTheme(ThemeBase theme)
        {
            dockpanel.Theme = theme;         
        }
        /// <summary>
        /// close all docking forms
        /// </summary>
        private void CloseAllDocs()
        {
            try
            {
                // The collection is copied first, because closing a document removes it from
                // dockpanel.Documents during the loop.
                foreach (var form in dockpanel.Documents.ToArray())
                {
                    form.DockHandler.DockPanel = null;
                    form.DockHandler.Close();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message + "\n" + e.StackTrace);
            }
        }

        private void LoadDefaultLayout()
        {
            // Allowing both Document and DockBottom lets the View menu later move this view to the
            // bottom.
            _logview.DockAreas = DockAreas.DockBottom | DockAreas.Document;
            _logview.Show(this.dockpanel, DockState.Document);

        }

        private void ReloadLayout()
        {
            try
            {
                dockpanel.SuspendLayout(true);
                // Detaching the shared log view first keeps CloseAllDocs from closing it, so it
                // can be shown again by the default layout or the XML loader.
                _logview.DockPanel = null;

                CloseAllDocs();
                // Copied to a list, since disposing a float window changes FloatWindows.
                foreach (var window in dockpanel.FloatWindows.ToList())
                    window.Dispose();
                if (!File.Exists(LayoutConfigFile))
                {
                    LoadDefaultLayout();
                }
                else
                    dockpanel.LoadFromXml(LayoutConfigFile, _ddc);
                dockpanel.ResumeLayout(true, true);
            }

            catch (Exception e)
            {
                Logger.Error(e.Message + "\n" + e.StackTrace);
            }
        }
        #region tool handle

        private void btNewWorkCell_Click(object sender, EventArgs e)
        {
            try
            {
                // Replaces any graph already in Global. Because "WorkCell" is unique, an open work
                // cell view is reused and simply given the new graph.
                Global.Graph = new WorkCellGraph();
                Global.Graph.Init();
                var wc = LaunchTool<DockContentWorkCellView>(() => { return new DockContentWorkCellView(); }, "WorkCell");
                wc.SetGraph(Global.Graph);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                Logger.Trace(ex.StackTrace);
            }
        }

        private void btOpenWorkCell_Click(object sender, EventArgs e)
        {
            try
            {
                // The file chosen in the dialog is read into a graph, binding only public instance
                // members. A null result ends the handler and leaves the current graph untouched.
                var graph = LotusAPI.JsonUtils.Read<WorkCellGraph>(LotusAPI.DialogUtils.OpenJsonFile("Open graph"), BindingFlags.Instance | BindingFlags.Public);

                if (graph == null)
                    return;

                Global.Graph = graph;
                // The graph is initialized before the views are launched. SetupView needs the 3D
                // view's scene, and robot subscriptions start only after the view is set up.
                Global.Graph.Init();
                var wcview = LaunchTool(() => { return new DockContentWorkCellView(); }, "WorkCell");
                Global.WorkCellView3D = LaunchTool(() => { return new DockContentWorkCellView3D(); }, "SceneView");

                wcview.SetGraph(Global.Graph);
                Global.Graph.SetupView(Global.WorkCellView3D.SceneView);

                Global.SetupRobotSubs();

                // A reused 3D view keeps one closed handler, the one for the 2D view of this Open.
                Global.WorkCellView3D.FormClosed -= _view3DClosed;
                // Closing the 3D view ends the session: robot subscriptions stop, both globals are
                // cleared, and the 2D view captured from this Open is closed too.
                _view3DClosed = (x, y) =>
                {
                    try
                    {
                        Global.StopRobotSubs();
                        Global.WorkCellView3D = null;
                        Global.Graph = null;
                        wcview?.Close();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.Message);
                        Logger.Trace(ex.StackTrace);
                    }
                };
                Global.WorkCellView3D.FormClosed += _view3DClosed;

            }
            catch (Exception ex)
            {
                // Any failure in loading or setting up is shown in a dialog, not just logged.
                LotusAPI.DialogUtils.ShowErrMsg(this, ex.Message);
            }
        }

        private IDockContent FindDoc(string txt)
        {            
            // Linear scan by tab text; the first match wins, and no match returns null.
            foreach (var form in this.dockpanel.Documents)
            {
                if (form.DockHandler.TabText == txt)
                    return form;
            }
            return null;
        }
        /// <summary>
        /// With unique set, an existing document whose tab text equals the prefix is shown again
        /// instead of a new one being created. Otherwise a numbered title is used, such as
        /// "PlcBlocks_1", then "PlcBlocks_2", and so on. On an exception this returns null, and the
        /// callers then leave DockState as it is.
        /// </summary>
        private T LaunchTool<T>(Func<T> create, string prefix, bool unique = true,
            DockAreas dock_area = DockAreas.Document) where T : DockContent
        {
            try
            {
                if (unique)
                {
                    var exist = (DockContent)FindDoc(prefix);
                    if (exist != null)
                    {
                        exist.Show(this.dockpanel);
                        exist.DockAreas = dock_area;
                        // The cast with "as" gives null when a document with this title exists but
                        // is of a different type.
                        return exist as T;
                    }
                    else
                    {
                        var view = (DockContent)create.Invoke();
                        view.Text = prefix;
                        view.DockAreas = dock_area;
                        view.Show(this.dockpanel);
                        return view as T;
                    }
                }
                else
                {
                    // The lowest free number is taken, so gaps are filled. With PlcBlocks_1 and
                    // PlcBlocks_3 open, the loop stops at i = 2 and the new title is
                    // "PlcBlocks_2".
                    int i = 1;
                    var txt = String.Format("{0}_{1}", prefix, i);
                    while (FindDoc(txt) != null)
                    {
                        i++;
                        txt = String.Format("{0}_{1}", prefix, i);
                    }

                    var view = (DockContent)create.Invoke();
                    view.Text = txt;
                    view.DockAreas = dock_area;
                    view.Show(this.dockpanel);
                    return view as T;

                }

            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            return default;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                // After saving, the graph is initialized again. A failure here, including one
                // while writing, is shown in a dialog.
                LotusAPI.DialogUtils.SaveJsonFile(Global.Graph, "Save graph");
                Global.Graph.Init();
            }
            catch (Exception ex)
            {
                LotusAPI.DialogUtils.ShowErrMsg(this, ex.Message);
            }
        }

        private void btRobotConfig_Click(object sender, EventArgs e)
        {
            var wc = LaunchTool<FormHWConfig>(() =>
            {
                // The same form class serves each hardware type. The type passed in and the unique
                // title, here "RobotConfig", tell the instances apart.
                return new FormHWConfig(typeof(RobotServer));      
            }, "RobotConfig", true, DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockBottom | DockAreas.Document);
            // Even an already open view that was docked at a side is moved back into the document
            // area.
            wc?.DockState = DockState.Document;
        }

        private void btPlcConfig_Click(object sender, EventArgs e)
        {
            var wc = LaunchTool<FormHWConfig>(() => { return new FormHWConfig(typeof(PlcServer)); }, "PlcConfig", true, DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockBottom | DockAreas.Document);
            wc?.DockState = DockState.Document;

        }

        private void btOsExplorer_Click(object sender, EventArgs e)
        {
            // Node explorer reuses the hardware config form, keyed by the node info type under the
            // title "AbeoOS".
            var wc = LaunchTool<FormHWConfig>(() => { return new FormHWConfig(typeof(LotusAPI.OS.NodeInfo)); }, "AbeoOS", true, DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockBottom | DockAreas.Document);
            wc?.DockState= DockState.Document;
        }

        private void btPlcMonitor_Click(object sender, EventArgs e)
        {
            // Not unique, so each click opens another numbered monitor, limited to the document
            // area by the default argument.
            var wc = LaunchTool(() => { return new FormView(); }, "PlcBlocks", false);
            wc?.DockState = DockState.Document;
        
        }

        private void btScannerTest_Click(object sender, EventArgs e)
        {
            // Also not unique, so several scanner test views can be open at once, each with its
            // own numbered title.
            var wc = LaunchTool(() => { return new FormPointcloudView(); }, "ScannerTest", false, DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockBottom | DockAreas.Document);
            wc?.DockState = DockState.Document;

        }

        private void btScannerConfig_Click(object sender, EventArgs e)
        {
            var wc = LaunchTool<FormHWConfig>(() => { return new FormHWConfig(typeof(ScannerServer)); }, "ScannerConfig", true, DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockBottom | DockAreas.Document);
            wc?.DockState = DockState.Document;
        }

        private void btLogViewShowHide_Click(object sender, EventArgs e)
        {
            // Always shows the view docked at the bottom, moving it there from wherever it was.
            _logview.Show(this.dockpanel, DockState.DockBottom);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An informational box only; no state changes.
            MessageBox.Show("WELDEFEN WorkCell Configurator\nVersion 1.0\nCopyright (c) 2025 WELDEFEN\nAll rights reserved.",
                "About WELDEFEN WorkCell Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
