/*
 * Tests for the hardware configuration form, which lists robot, PLC or scanner servers according
 * to the type it is opened with, and for the node explorer opened the same way with NodeInfo.
 * Servers are edited through the form's list control, saved into the Global lists, reloaded from
 * disk, and restarted; each restart is seen as a newer Started time on the node AbeoOS reports
 * under the server's name. PLC settings are checked through reflection by property name, so one
 * test body serves every PLC kind. The pin map editor is driven by filling its controls from a
 * WhenShown callback before the double click that opens it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Abeo.Controls.Common;
using LotusAPI;
using LotusAPI.HW;
using LotusAPI.OS;
using WeifenLuo.WinFormsUI.Docking;
using WELDEFEN.Common.WorkCell;
using WELDEFEN.WorkCellConfigurator;
using WELDEFEN.WorkCellConfigurator.Forms;
using Xunit;

namespace WELDEFEN.Tests.WorkCellConfigurator
{
    /// <summary>
    /// Hardware > Robot / Plc / Scanner config, the pin map editor and the node explorer.
    /// </summary>
    public class HWConfigTests : ConfiguratorTest
    {
        /// <summary>
        /// The list control held in the form's private "objlist" field.
        /// </summary>
        private static ObjectListControl List(FormHWConfig frm) => Get<ObjectListControl>(frm, "objlist");

        /// <summary>
        /// Any type other than RobotServer or PlcServer maps to the scanner list; the result is a
        /// plain IList so that one test body can clear and index all three kinds.
        /// </summary>
        private static IList Servers(Type type) => type == typeof(RobotServer) ? Global.RobotServers : type == typeof(PlcServer) ? (IList)Global.PlcServers : Global.ScannerServers;

        /// <summary>
        /// Uses the same mapping as Servers and reads the saved configs back into the matching
        /// Global list.
        /// </summary>
        private static void Load(Type type)
        {
            if (type == typeof(RobotServer)) Global.LoadRobotConfigs();
            else if (type == typeof(PlcServer)) Global.LoadPlcConfigs();
            else Global.LoadScannerConfigs();
        }

        /// <summary>
        /// Null when no running node has the name; SingleOrDefault throws if two do.
        /// </summary>
        private static NodeInfo Node(string name) => AbeoOS.GetNodes().SingleOrDefault(n => n.Name == name);

        /// <summary>
        /// Reads a setting property by name and unwraps it if its value has a Value property; for
        /// example MemoryBlocks, a Param of a list, gives the list, while IP, a string, has no such
        /// property and comes back as the string.
        /// </summary>
        private static object Value(object setting, string field)
        {
            var v = setting.GetType().GetProperty(field).GetValue(setting);
            return v.GetType().GetProperty("Value")?.GetValue(v) ?? v;
        }

        private static FormHWConfig Open(Type type)
        {
            // Shown without a modal loop, so the test goes on while the form is open.
            var frm = new FormHWConfig(type);
            frm.Show();
            return frm;
        }

        [Theory]
        [InlineData(typeof(RobotServer))]
        [InlineData(typeof(PlcServer))]
        [InlineData(typeof(ScannerServer))]
        public void Config_AddSaveRestartReloadAndReconnect(Type type)
        {
            // Every confirmation is answered yes.
            DialogUtils.Answer = text => true;
            Servers(type).Clear();
            var frm = Open(type);
            var list = List(frm);
            // Add selects the new server, so the name is set on the item just added.
            Click(list, "Add");
            ((HwServerBase)list.SelectedItem).Name = "Cell" + type.Name;
            Click(list, "Save");
            Assert.Equal("Cell" + type.Name, ((HwServerBase)Servers(type)[0]).Name);

            // Clearing the list before loading proves the name comes back from the saved file and
            // not from memory.
            Servers(type).Clear();
            Load(type);
            frm = Open(type);
            list = List(frm);
            Assert.Equal("Cell" + type.Name, list.GetObjectList<HwServerBase>().Single().Name);
            var started = Node("Cell" + type.Name).Started;

            Click(list, "Reload");
            var reloaded = Node("Cell" + type.Name);
            // Reload restarts the server, so its node has a later start time, and the single node
            // of that name shows the old one was replaced, not added to.
            Assert.True(reloaded.Started > started);
            Assert.Equal(1, AbeoOS.GetNodes().Count(n => n.Name == "Cell" + type.Name));

            // A short pause so that the next start time can differ from the one just recorded.
            System.Threading.Thread.Sleep(20);
            list.SelectedIndex = 0;
            // Reconnect restarts the selected server, the first one here.
            Call(frm, "Reconnect");
            Assert.True(Node("Cell" + type.Name).Started > reloaded.Started);
        }

        [Fact]
        public void Reload_AfterARemoveAndSaveRunsOnlyTheSavedServers()
        {
            DialogUtils.Answer = text => true;
            // A fresh list, so only the two servers added below exist.
            Global.ScannerServers = new List<ScannerServer>();
            var list = List(Open(typeof(ScannerServer)));
            Click(list, "Add");
            ((HwServerBase)list.SelectedItem).Name = "Left";
            Click(list, "Add");
            ((HwServerBase)list.SelectedItem).Name = "Right";
            Click(list, "Save");
            Click(list, "Reload");
            Assert.NotNull(Node("Left"));

            // Index 0 is Left, the first one added.
            list.SelectedIndex = 0;
            Click(list, "Remove");
            Click(list, "Save");
            Click(list, "Reload");

            // After saving without Left and reloading, Left no longer runs while Right still does.
            Assert.Null(Node("Left"));
            Assert.NotNull(Node("Right"));
        }

        [Fact]
        public void Reconnect_WithNothingSelectedRestartsNothing()
        {
            DialogUtils.Answer = text => true;
            Global.ScannerServers = new List<ScannerServer> { new ScannerServer { Name = "Idle" } };
            Global.ScannerServers[0].Start();
            var started = Node("Idle").Started;
            var frm = Open(typeof(ScannerServer));
            // Clears the selection, so Reconnect has no server to act on.
            List(frm).SelectedIndex = -1;

            Call(frm, "Reconnect");

            Assert.Equal(started, Node("Idle").Started);
        }

        [Fact]
        public void PlcConfig_KeepsKindAndSettingAcrossSaveAndLoadAndTypeChangeReinits()
        {
            var plc = new PlcServer { Name = "Press", Type = PlcType.Melsec };
            // Init builds the Plc for the chosen type, which is why its setting can be cast to the
            // Melsec setting class.
            plc.Init();
            var setting = (LotusAPI.HW.PLC.PlcMelsec.MySetting)plc.Plc.Setting;
            setting.IP = "127.0.0.2";
            setting.MemoryBlocks.Value.Add(new IPLC.MemoryBlock { Name = "Weld", Address = 100, Size = 2 });
            Global.PlcServers = new List<PlcServer> { plc };
            // Saving and then loading replaces Global.PlcServers with new objects read from disk,
            // which the next lines inspect.
            Global.SavePlcConfigs();

            Global.LoadPlcConfigs();
            var loaded = Global.PlcServers.Single();
            Assert.Equal(PlcType.Melsec, loaded.Type);
            var read = Assert.IsType<LotusAPI.HW.PLC.PlcMelsec.MySetting>(loaded.Plc.Setting);
            Assert.Equal("127.0.0.2", read.IP);
            // A block prints as name, device and address, then size; Weld at 100 with size 2 gives
            // "Weld D100:2".
            Assert.Equal("Weld D100:2", read.MemoryBlocks.Value.Single().ToString());

            var frm = Open(typeof(PlcServer));
            var list = List(frm);
            list.SelectedIndex = 0;
            var server = (PlcServer)list.SelectedItem;
            // The type is changed on the object, then the grid's change event is raised with an
            // item labelled "Type" and the old value Melsec, as after a user edit; the form reacts
            // by building a Siemens setting.
            server.Type = PlcType.Siemens;
            var grid = Find<PropertyGrid>(list, g => true);
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(new TypeItem(), PlcType.Melsec) });
            Assert.IsType<LotusAPI.HW.PLC.PlcSiemens.MySetting>(server.Plc.Setting);
        }

        [Theory]
        [InlineData(PlcType.Melsec, "[Melsec] P (127.0.0.1:5000)", "InputDevice", "OutputDevice")]
        [InlineData(PlcType.LS, "[LS] P (127.0.0.1)", "InputDevice", "OutputDevice")]
        [InlineData(PlcType.Siemens, "[Siemens] P (127.0.0.1)", "InputAddress", "OutputAddress")]
        [InlineData(PlcType.Fuji, "[Fuji] P (127.0.0.1)", "InputDevice", "OutputDevice")]
        [InlineData(PlcType.AB, "[AB] P (127.0.0.1)", "InputDevice", "OutputDevice")]
        [InlineData(PlcType.Simulator, "[Simulator] P", "InputDevice", "OutputDevice")]
        public void PinMap_DoubleClickEditsTheSettingOfEachKind(PlcType kind, string title, string input, string output)
        {
            // Each data row gives the kind, the editor title expected for a PLC named P, and the
            // names of that kind's input and output properties, which for Siemens end in Address
            // rather than Device.
            var plc = new PlcServer { Name = "P", Type = kind };
            plc.Init();
            // Only kinds whose setting has MemoryBlocks get one block named Weld, which gives the
            // editor's block grid a row to rename; for other kinds the ?. skips the call.
            plc.Plc.Setting.GetType().GetProperty("MemoryBlocks")?.SetValue(plc.Plc.Setting, new Param<List<IPLC.MemoryBlock>>(new List<IPLC.MemoryBlock> { new IPLC.MemoryBlock { Name = "Weld" } }));
            Global.PlcServers = new List<PlcServer> { plc };
            var frm = Open(typeof(PlcServer));
            var listBox = Find<ListBox>(List(frm), l => true);
            listBox.SelectedIndex = 0;
            var setting = plc.Plc.Setting;
            var before = Value(setting, input);

            // An edit that is cancelled leaves the input value as it was before.
            WhenShown<FormPinMapEditor>(f =>
            {
                Get<TextBox>(f, "tbInputAddress").Text = "X10";
                Get<Button>(f, "btCancel").PerformClick();
            });
            Raise(listBox, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(before, Value(setting, input));

            string shownTitle = null;
            int pins = 0;
            WhenShown<FormPinMapEditor>(f =>
            {
                shownTitle = f.Text;
                var grid = Get<DataGridView>(f, "dgvPins");
                pins = grid.Rows.Count;
                // Cell 1 of row 0 holds the first pin, which the asserts below read back as
                // Pins[0] == 7.
                grid.Rows[0].Cells[1].Value = 7;
                Get<TextBox>(f, "tbInputAddress").Text = "X10";
                Get<TextBox>(f, "tbOutputAddress").Text = "Y20";
                Get<DataGridView>(f, "dgvBlocks").Rows[0].Cells[0].Value = "Seam";
                Get<Button>(f, "btOK").PerformClick();
            });
            Raise(listBox, "OnDoubleClick", EventArgs.Empty);

            Assert.Equal(title, shownTitle);
            Assert.Equal(32, pins);
            Assert.Equal(7, ((PinMap)Value(setting, "PinMap")).Pins[0]);
            Assert.Equal("X10", Value(setting, input));
            Assert.Equal("Y20", Value(setting, output));
            if (kind != PlcType.AB)
            {
                Assert.Equal("Seam", ((List<IPLC.MemoryBlock>)Value(setting, "MemoryBlocks")).Single().Name);
            }
        }

        [Fact]
        public void ConfigMenu_ShowsOneViewAndATabOfAnotherTypeUnderItsTitleWithoutFailing()
        {
            var dock = Get<DockPanel>(Main, "dockpanel");
            // Clicked twice, yet Single finds one RobotConfig document, so the second click reuses
            // the open view.
            Call(Main, "btRobotConfig_Click", null, EventArgs.Empty);
            Call(Main, "btRobotConfig_Click", null, EventArgs.Empty);
            var robots = dock.Documents.OfType<FormHWConfig>().Single(d => d.Text == "RobotConfig");
            // A plain DockContent whose title is ScannerConfig but which is not a FormHWConfig;
            // the scanner config click must not fail on it and must leave it the only tab with
            // that text.
            var other = new DockContent { Text = "ScannerConfig" };
            other.Show(dock, DockState.Document);

            Call(Main, "btScannerConfig_Click", null, EventArgs.Empty);

            Assert.Same(other, dock.Documents.Single(d => d.DockHandler.TabText == "ScannerConfig"));
            // Both documents are closed so that later tests start without them.
            robots.Close();
            other.Close();
        }

        [Fact]
        public void NodeExplorer_ListsTheRunningNodesEachSecondWithoutSaveOrReload()
        {
            // Opened for NodeInfo, the form lists nodes and shows no visible Save button; Find
            // returns null when none matches.
            var frm = Open(typeof(NodeInfo));
            var list = List(frm);
            Assert.Null(Find<Button>(list, b => b.Text == "Save" && b.Visible));

            var server = new ScannerServer { Name = "Explored" };
            server.Start();
            // Polled for up to 3000 ms, since the list refreshes on its own.
            Wait(() => list.GetObjectList<NodeInfo>().Any(n => n.Name == "Explored"), 3000);
            server.Stop();
            Wait(() => list.GetObjectList<NodeInfo>().All(n => n.Name != "Explored"), 3000);
        }

        /// <summary>
        /// The grid item of the property labelled "Type", as the property grid reports a change.
        /// </summary>
        private class TypeItem : GridItem
        {
            /// <summary>
            /// Only Label carries information; the other members return null or fixed values.
            /// </summary>
            public override GridItemCollection GridItems => null;
            public override GridItemType GridItemType => GridItemType.Property;
            public override string Label => "Type";
            public override GridItem Parent => null;
            public override PropertyDescriptor PropertyDescriptor => null;
            public override object Value => null;
            public override bool Select() => true;
        }
    }
}
