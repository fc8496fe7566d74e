/*
 * Edits one kind of work-cell hardware entry in a docked window, picked by the type passed to the
 * constructor: robot, PLC or scanner servers held in Global, or a live, read-only list of OS nodes
 * refreshed by a timer. The constructor sets the list control's type before SetupList, because
 * every handler branches on that type. Save copies the edited list back into Global and persists
 * it. Reload reloads the configuration and rebinds the list. Reconnect restarts the selected
 * server, and double-clicking a PLC opens the pin-map editor for its settings class. Reconnect
 * indexes the Global list with the control's selected index, so both must keep the same order.
 */
using WELDEFEN.WorkCellConfigurator.Properties;
using System;
using System.Linq;
using System.Windows.Forms;

namespace WELDEFEN.WorkCellConfigurator.Forms
{
    public partial class FormHWConfig : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// ObjT must be non-null because its Name is read at once. The title has no space before
        /// "Editor", so a PlcServer type gives "PlcServerEditor".
        /// </summary>
        public FormHWConfig(Type ObjT)
        {
            InitializeComponent();
            objlist.Title = ObjT.Name + "Editor";
            objlist.ObjectType = ObjT;
            objlist.ObjectPropertyValueChangedEvent += Objlist_ObjectPropertyValueChangedEvent;
            // Adds a button to the list control that shows the first image-list entry (keyed
            // "plug.png") and calls Reconnect when pressed.
            objlist.AddCustomButton("", imgList.Images[0], Reconnect, "Reconnect");
            SetupList();
        }
        /// <summary>
        /// Both the confirmation and the permission prompt must pass before anything is restarted.
        /// The server is stopped and then started again, in that order, and only for the three
        /// server types. For any other type, including NodeInfo, nothing is restarted.
        /// </summary>
        private void Reconnect()
        {
            if (!LotusAPI.DialogUtils.AskForConfirmation("Do you want to reconnect selected device?")) return;
            if (!LotusAPI.DialogUtils.AskForPermission()) return;
            try
            {
                var idx = objlist.SelectedIndex;
                // With no selection the method returns from inside the try block, so the list is
                // not refreshed either.
                if (idx < 0) return;

                if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.RobotServer))
                {
                    Global.RobotServers[idx].Stop();
                    Global.RobotServers[idx].Start();
                }
                else if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.PlcServer))
                {
                    Global.PlcServers[idx].Stop();
                    Global.PlcServers[idx].Start();
                }
                else if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.ScannerServer))
                {
                    Global.ScannerServers[idx].Stop();
                    Global.ScannerServers[idx].Start();
                }
            }
            catch (Exception e1)
            {
                LotusAPI.Logger.Error(e1.Message);
                LotusAPI.Logger.Trace(e1.StackTrace);
            }
            // Runs after a restart attempt, whether it succeeded or an exception was logged, so
            // the list reflects the server's new state.
            objlist.Refresh();
        }
        /// <summary>
        /// Binds the control to the Global list matching the object type, or starts node polling
        /// for NodeInfo. Any other type leaves the control unbound. Reload calls this again after
        /// loading, which rebinds the control to the reloaded Global list.
        /// </summary>
        private void SetupList()
        {
            var objType = objlist.ObjectType;
            if (objType == typeof(WELDEFEN.Common.WorkCell.RobotServer))
            {
                objlist.SetObjectList(Global.RobotServers);
            }
            else if (objType == typeof(WELDEFEN.Common.WorkCell.PlcServer))
            {
                objlist.SetObjectList(Global.PlcServers);
            }
            else if (objType == typeof(WELDEFEN.Common.WorkCell.ScannerServer))
            {
                objlist.SetObjectList(Global.ScannerServers);
            }
            else if (objType == typeof(LotusAPI.OS.NodeInfo))
            {
                // Guards against a second call adding another Tick handler and restarting polling,
                // since SetupList also runs on reload.
                if (timer1.Enabled) return;
                // Node entries come from the OS and are never saved here, so the save and reload
                // buttons are hidden.
                objlist.HideButtonPanel();
                timer1.Interval = 1000;
                timer1.Tick += (s, e) =>
                {
                    try
                    {
                        // Every 1000 ms the whole list is replaced with a fresh snapshot. Any
                        // error is swallowed, so one failed read does not stop the timer.
                        objlist.SetObjectList(LotusAPI.OS.AbeoOS.GetNodes().ToList());
                    }
                    catch { }
                };
                timer1.Start();
            }
        }
        /// <summary>
        /// After both prompts pass, the Global list is replaced by the control's list and then
        /// written out, so unsaved edits made elsewhere to the old Global list are dropped.
        /// Failures are logged rather than shown, and the list is not rebound afterwards.
        /// </summary>
        private void objlist_SaveEvent(object sender, EventArgs e)
        {
            if (!LotusAPI.DialogUtils.AskForConfirmation("Do you want to save (and overwrite) the current configuration?")) return;
            if (!LotusAPI.DialogUtils.AskForPermission()) return;
            try
            {
                if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.RobotServer))
                {
                    Global.RobotServers = objlist.GetObjectList<WELDEFEN.Common.WorkCell.RobotServer>();
                    Global.SaveRobotConfigs();
                }
                else if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.PlcServer))
                {
                    Global.PlcServers = objlist.GetObjectList<WELDEFEN.Common.WorkCell.PlcServer>();
                    Global.SavePlcConfigs();
                }
                else if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.ScannerServer))
                {
                    Global.ScannerServers = objlist.GetObjectList<WELDEFEN.Common.WorkCell.ScannerServer>();
                    Global.SaveScannerConfigs();
                }
            }
            catch (Exception e1)
            {
                LotusAPI.Logger.Error(e1.Message);
                LotusAPI.Logger.Trace(e1.StackTrace);
            }
        }
        /// <summary>
        /// Loads the stored configuration for the current server type and then calls SetupList, so
        /// the control shows the Global list as it stands after loading. For NodeInfo nothing is
        /// loaded, and SetupList returns early because polling is already running.
        /// </summary>
        private void objlist_ReloadEvent(object sender, EventArgs e)
        {
            if (!LotusAPI.DialogUtils.AskForConfirmation("Do you want to reload and reconnect all devices?")) return;
            if (!LotusAPI.DialogUtils.AskForPermission()) return;
            try
            {
                if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.RobotServer))
                {
                    Global.LoadRobotConfigs();
                }
                else if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.PlcServer))
                {
                    Global.LoadPlcConfigs();
                }
                else if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.ScannerServer))
                {
                    Global.LoadScannerConfigs();
                }
                SetupList();
            }
            catch (Exception e1)
            {
                LotusAPI.Logger.Error(e1.Message);
                LotusAPI.Logger.Trace(e1.StackTrace);
            }
        }
        /// <summary>
        /// Reacts only when the selected item is an HwServerBase and the grid row labelled "Type"
        /// changed. Init is then run on the server, and edits to any other property are left as
        /// they are.
        /// </summary>
        private void Objlist_ObjectPropertyValueChangedEvent(object obj, PropertyValueChangedEventArgs e)
        {
            try
            {
                var serverObj = objlist.SelectedItem as WELDEFEN.Common.WorkCell.HwServerBase;
                if (serverObj == null) return;
                if (e.ChangedItem.Label == "Type")
                {
                    serverObj.Init();
                }
            }
            catch (Exception e1)
            {
                LotusAPI.Logger.Error(e1.Message);
                LotusAPI.Logger.Trace(e1.StackTrace);
            }
        }
        /// <summary>
        /// Only PLC servers react to a double-click. The branch is chosen by the runtime class of
        /// the PLC's settings, and an unrecognised settings class does nothing.
        /// </summary>
        private void objlist_ItemDoubleClickEvent(Abeo.Controls.Common.ObjectListControl sender, object obj)
        {
            try
            {
                if (objlist.ObjectType == typeof(WELDEFEN.Common.WorkCell.PlcServer))
                {
                    WELDEFEN.Common.WorkCell.PlcServer serverObj = (obj as WELDEFEN.Common.WorkCell.PlcServer);

                    var SettObj = serverObj.Plc.Setting;
                    if (SettObj is LotusAPI.HW.PLC.PlcMelsec.MySetting)
                    {
                        var setting = (SettObj as LotusAPI.HW.PLC.PlcMelsec.MySetting);
                        using FormPinMapEditor frmPE = new FormPinMapEditor(string.Format("[{0}] {1} ({2}:{3})", serverObj.Type, serverObj.Name, setting.IP, setting.Port),
                            setting.InputCount, setting.InputDevice, setting.OutputDevice, setting.PinMap, setting.MemoryBlocks);
                        // A result other than OK leaves every setting untouched.
                        if (frmPE.ShowDialog() == DialogResult.OK)
                        {
                            // A null pin map or block list from the dialog is stored as an empty
                            // instance, so the setting is never set to null.
                            setting.PinMap.Value = frmPE.PinMap ?? new LotusAPI.HW.PinMap();

                            setting.InputDevice.Value = frmPE.InputAddress;
                            setting.OutputDevice.Value = frmPE.OutputAddress;

                            setting.MemoryBlocks.Value = frmPE.Blocks ?? new System.Collections.Generic.List<LotusAPI.HW.IPLC.MemoryBlock>();
                        }
                    }
                    else if (SettObj is LotusAPI.HW.PLC.PlcLS.MySetting)
                    {
                        // Same flow as the branch above, but the dialog title carries the IP
                        // without a port.
                        var setting = (SettObj as LotusAPI.HW.PLC.PlcLS.MySetting);
                        using FormPinMapEditor frmPE = new FormPinMapEditor(string.Format("[{0}] {1} ({2})", serverObj.Type, serverObj.Name, setting.IP),
                            setting.InputCount, setting.InputDevice, setting.OutputDevice, setting.PinMap, setting.MemoryBlocks);
                        if (frmPE.ShowDialog() == DialogResult.OK)
                        {
                            setting.PinMap.Value = frmPE.PinMap ?? new LotusAPI.HW.PinMap();
                            setting.InputDevice.Value = frmPE.InputAddress;
                            setting.OutputDevice.Value = frmPE.OutputAddress;

                            setting.MemoryBlocks.Value = frmPE.Blocks ?? new System.Collections.Generic.List<LotusAPI.HW.IPLC.MemoryBlock>();
                        }
                    }
                    else if (SettObj is LotusAPI.HW.PLC.PlcSiemens.MySetting)
                    {
                        // These settings use InputAddress and OutputAddress in place of
                        // InputDevice and OutputDevice, both when filling the dialog and when
                        // writing back.
                        var setting = (SettObj as LotusAPI.HW.PLC.PlcSiemens.MySetting);
                        using FormPinMapEditor frmPE = new FormPinMapEditor(string.Format("[{0}] {1} ({2})", serverObj.Type, serverObj.Name, setting.IP),
                            setting.InputCount, setting.InputAddress, setting.OutputAddress, setting.PinMap, setting.MemoryBlocks);
                        if (frmPE.ShowDialog() == DialogResult.OK)
                        {
                            setting.PinMap.Value = frmPE.PinMap ?? new LotusAPI.HW.PinMap();
                            setting.InputAddress.Value = frmPE.InputAddress;
                            setting.OutputAddress.Value = frmPE.OutputAddress;

                            setting.MemoryBlocks.Value = frmPE.Blocks ?? new System.Collections.Generic.List<LotusAPI.HW.IPLC.MemoryBlock>();
                        }
                    }
                    else if (SettObj is LotusAPI.HW.PlcFuji.MySetting)
                    {
                        // Same flow as the LS branch, with an IP-only title and all four values
                        // written back on OK.
                        var setting = (SettObj as LotusAPI.HW.PlcFuji.MySetting);
                        using FormPinMapEditor frmPE = new FormPinMapEditor(string.Format("[{0}] {1} ({2})", serverObj.Type, serverObj.Name, setting.IP),
                            setting.InputCount, setting.InputDevice, setting.OutputDevice, setting.PinMap, setting.MemoryBlocks);
                        if (frmPE.ShowDialog() == DialogResult.OK)
                        {
                            setting.PinMap.Value = frmPE.PinMap ?? new LotusAPI.HW.PinMap();
                            setting.InputDevice.Value = frmPE.InputAddress;
                            setting.OutputDevice.Value = frmPE.OutputAddress;

                            setting.MemoryBlocks.Value = frmPE.Blocks ?? new System.Collections.Generic.List<LotusAPI.HW.IPLC.MemoryBlock>();
                        }
                    }
                    else if (SettObj is LotusAPI.HW.PlcAB.MySetting)
                    {
                        // This branch passes a fixed input count of 32 and no memory blocks, and
                        // on OK it writes back only the pin map and the two addresses.
                        var setting = (SettObj as LotusAPI.HW.PlcAB.MySetting);
                        using FormPinMapEditor frmPE = new FormPinMapEditor(string.Format("[{0}] {1} ({2})", serverObj.Type, serverObj.Name, setting.IP),
                            32, setting.InputDevice, setting.OutputDevice, setting.PinMap, null);
                        if (frmPE.ShowDialog() == DialogResult.OK)
                        {
                            setting.PinMap.Value = frmPE.PinMap ?? new LotusAPI.HW.PinMap();
                            setting.InputDevice.Value = frmPE.InputAddress;
                            setting.OutputDevice.Value = frmPE.OutputAddress;
                        }
                    }
                    else if (SettObj is LotusAPI.HW.PLC.PlcSimulator.MySetting)
                    {
                        // The simulator has no network address, so its title is just "[Type]
                        // Name".
                        var setting = (SettObj as LotusAPI.HW.PLC.PlcSimulator.MySetting);
                        using FormPinMapEditor frmPE = new FormPinMapEditor(string.Format("[{0}] {1}", serverObj.Type, serverObj.Name),
                            setting.InputCount, setting.InputDevice, setting.OutputDevice, setting.PinMap, setting.MemoryBlocks);
                        if (frmPE.ShowDialog() == DialogResult.OK)
                        {
                            setting.PinMap.Value = frmPE.PinMap ?? new LotusAPI.HW.PinMap();
                            setting.InputDevice.Value = frmPE.InputAddress;
                            setting.OutputDevice.Value = frmPE.OutputAddress;

                            setting.MemoryBlocks.Value = frmPE.Blocks ?? new System.Collections.Generic.List<LotusAPI.HW.IPLC.MemoryBlock>();
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                LotusAPI.Logger.Error(e1.Message);
                LotusAPI.Logger.Trace(e1.StackTrace);
            }
        }
    }
}
