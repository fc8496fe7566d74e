/*
 * Tests for the PLC block monitor and the scanner test view, and for the servers that feed them
 * over publish and subscribe or request and reply. PLC servers publish their blocks, inputs and
 * outputs on a topic under their name; FormView subscribes for the PLC picked in its combo box and
 * draws each block as hex bytes and as bits. The scanner view requests scans on a timer and keeps
 * the last cloud when a request fails. Logged lines are gathered in a list per test so that
 * asynchronous steps can be awaited by their log text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Abeo.Controls;
using LotusAPI;
using LotusAPI.Controls;
using LotusAPI.HW;
using LotusAPI.MV;
using LotusAPI.OS;
using WeifenLuo.WinFormsUI.Docking;
using WELDEFEN.Common.WorkCell;
using WELDEFEN.WorkCellConfigurator;
using WELDEFEN.WorkCellConfigurator.Forms;
using Xunit;

namespace WELDEFEN.Tests.WorkCellConfigurator
{
    /// <summary>
    /// Tool > Plc monitor and Tool > Scanner test, over the cell's messaging.
    /// </summary>
    public class MonitorTests : ConfiguratorTest
    {
        /// <summary>
        /// Filled by every line logged while this test instance lives; the handler is added in the
        /// constructor and removed in Dispose so that later instances do not keep feeding it.
        /// </summary>
        private readonly List<string> _log = new List<string>();

        public MonitorTests()
        {
            Logger.LineLogged += _log.Add;
        }

        public override void Dispose()
        {
            Logger.LineLogged -= _log.Add;
            base.Dispose();
        }

        /// <summary>
        /// The cast shows that a new server's default setting is the simulator's; one memory block
        /// is added to it.
        /// </summary>
        private static PlcServer Plc(string name, string block, int address, int size)
        {
            var plc = new PlcServer { Name = name };
            ((LotusAPI.HW.PLC.PlcSimulator.MySetting)plc.Plc.Setting).MemoryBlocks.Value.Add(new IPLC.MemoryBlock { Name = block, Address = address, Size = size });
            return plc;
        }

        /// <summary>
        /// Calls the menu handler on Main, then requires exactly one document with the given title.
        /// </summary>
        private static T Launch<T>(string handler, string text) where T : DockContent
        {
            Call(Main, handler, null, EventArgs.Empty);
            return Get<DockPanel>(Main, "dockpanel").Documents.OfType<T>().Single(d => d.Text == text);
        }

        /// <summary>
        /// The rows the view draws, a bit field as 0s and 1s, low bit first.
        /// </summary>
        private static List<string> Rows(FormView view)
        {
            // Each row is a list of cells: byte arrays become bits low bit first and other cells
            // their Text; the bytes 0F 80 give 11110000 and 00000001, that is "1111000000000001".
            var rows = Get<System.Collections.IList>(Get<Control>(view, "view"), "_rows");
            return rows.Cast<List<object>>().Select(row => string.Join(" ", row.Select(x => x is byte[] bytes
                ? string.Concat(bytes.SelectMany(b => Enumerable.Range(0, 8).Select(i => (b >> i & 1).ToString())))
                : Get<string>(x, "Text")))).ToList();
        }

        [Fact]
        public void PlcMonitor_DrawsEachBlockAtEachMessageSwitchesAndStopsOnClose()
        {
            // Main is read only for its side effect.
            _ = Main;
            var weld = Plc("Press", "Weld", 100, 2);
            var seam = Plc("Clamp", "Seam", 200, 1);
            ((PlcBase)weld.Plc).Write("D100", 0x0F, 0x80);
            Global.PlcServers = new List<PlcServer> { weld, seam };
            weld.Start();
            seam.Start();

            // Each launch opens a new view with the next number in its title.
            var first = Launch<FormView>("btPlcMonitor_Click", "PlcBlocks_1");
            var second = Launch<FormView>("btPlcMonitor_Click", "PlcBlocks_2");
            var plcs = Get<FlatComboBox>(first, "cbbPLCSub");
            Assert.Equal(new[] { "Press", "Clamp" }, plcs.Items.Cast<object>().Select(x => x.ToString()));

            plcs.SelectedIndex = 0;
            // A row gives block name, device, address and size, then the bytes in hex.
            Wait(() => Rows(first).Contains("Weld D100:2 = [0F 80]"));
            Assert.Contains("1111000000000001", Rows(first));
            ((PlcBase)weld.Plc).Write("D100", 0x01);
            Wait(() => Rows(first).Contains("Weld D100:2 = [01 80]"));

            // Choosing Clamp replaces Press's rows; Seam was never written, so its byte is 00.
            plcs.SelectedIndex = 1;
            Wait(() => Rows(first).Contains("Seam D200:1 = [00]"));
            Assert.DoesNotContain(Rows(first), r => r.StartsWith("Weld"));
            // Only the first view has a PLC chosen, and one node of that name runs; closing that
            // view takes it down to none.
            Assert.Equal(1, AbeoOS.GetNodes().Count(n => n.Name == "PLCBlockView"));

            first.Close();
            Assert.Equal(0, AbeoOS.GetNodes().Count(n => n.Name == "PLCBlockView"));
            second.Close();
        }

        [Fact]
        public void PlcMonitor_KeepsTheLowByteOfEachInt()
        {
            // Fake is never started; the view's data comes from the publisher on "/Fake/data"
            // below.
            Global.PlcServers = new List<PlcServer> { new PlcServer { Name = "Fake" } };
            var view = new FormView();
            view.Show();
            Get<FlatComboBox>(view, "cbbPLCSub").SelectedIndex = 0;
            var publisher = new Publisher("FakePlc", "/Fake/data");
            publisher.Start();

            // Only the low byte of each int is drawn: 300 is 0x12C, giving 2C, and 1 gives 01.
            publisher.Publish(new Json(Newtonsoft.Json.Linq.JObject.Parse("{ 'B': { 'Name': 'B', 'Device': 'D', 'Address': 0, 'Size': 2, 'Data': [300, 1] } }")));

            Wait(() => Rows(view).Contains("B D0:2 = [2C 01]"));
            publisher.Dispose();
        }

        [Fact]
        public void PlcServer_PublishesEachBlockWithItsDataAndTheInputsAndOutputs()
        {
            var plc = Plc("Press", "Weld", 100, 2);
            ((PlcBase)plc.Plc).Write("D100", 7, 9);
            ((PlcBase)plc.Plc).Write("X0", 1, 2, 3, 4);
            Json message = null;
            // The topic is the server name followed by /data, as the publisher for Fake above
            // uses.
            var sub = new Subscriber_<Json>("Probe", "/Press/data");
            sub.SetOnDataReceived(data => message = data);
            sub.Start();

            plc.Start();
            Wait(() => message != null);
            plc.Stop();
            sub.Dispose();

            // The message holds each block under its printed name, then INPUT and OUTPUT, in that
            // order.
            Assert.Equal(new[] { "Weld D100:2", "INPUT", "OUTPUT" }, message.GetKeys());
            Assert.Equal("{\"Name\":\"Weld\",\"Device\":\"D\",\"Address\":100,\"Size\":2,\"Data\":[7,9]}", message["Weld D100:2"].ToString());
            Assert.Equal(new[] { 1, 2, 3, 4 }, message["INPUT"].GetInt32Array());
            Assert.Equal(new[] { 0, 0, 0, 0 }, message["OUTPUT"].GetInt32Array());
        }

        [Fact]
        public void ScannerTest_DrawsTheCloudAtEachScanAndKeepsItWhenTheServerStops()
        {
            _ = Main;
            var scanner = new ScannerServer { Name = "Laser" };
            Global.ScannerServers = new List<ScannerServer> { scanner };
            scanner.Start();
            var view = Launch<FormPointcloudView>("btScannerTest_Click", "ScannerTest_1");
            var cloud = Get<SceneViewer>(view, "_sv").Scene["Cloud"];
            Get<FlatComboBox>(view, "cbbScanner").SelectedIndex = 0;

            // Index 0 sets a 5000 ms scan interval and index 2 sets 30000 ms, as the asserts show;
            // a scan of 64 by 64 points of 3 values gives 12288 values.
            Get<FlatComboBox>(view, "cbbScanInterval").SelectedIndex = 0;
            Wait(() => _log.Any(l => l.Contains("Sequence = 1, CycleTime = ")));
            Assert.Equal(64 * 64 * 3, cloud.Object.Points.Length);
            Assert.Equal(5000, Get<Timer>(view, "_tmr").Interval);

            // After the server stops, the next scan fails with an error naming Laser/server and
            // the drawn object is kept, the same reference as before.
            var drawn = cloud.Object;
            scanner.Stop();
            Get<FlatComboBox>(view, "cbbScanInterval").SelectedIndex = 2;
            Wait(() => _log.Any(l => l.Contains("[ERROR]") && l.Contains("Laser/server")));
            Assert.Same(drawn, cloud.Object);
            Assert.Equal(30000, Get<Timer>(view, "_tmr").Interval);
            view.Close();
        }

        [Fact]
        public void ScannerServer_AnswersScanRejectsOtherRequestsAndAStoppedOneFailsTheConnect()
        {
            var scanner = new ScannerServer { Name = "Probe" };
            scanner.Start();
            var client = new Client("ProbeClient", "Probe/server");
            // The connect must succeed within 1000 ms before any request is sent.
            Run(client.ConnectAsync(1000));

            var scan = client.SendAsync(new JsonRequest("Scan"), 3000);
            Run(scan);
            Assert.Equal("OK", scan.Result.Status);
            Assert.Equal(64 * 64 * 3, GObject.Decode(scan.Result.Data.Buffer).Points.Length);

            var other = client.SendAsync(new JsonRequest("Calibrate"), 3000);
            Run(other);
            // A request of any other name gets a status that names it and no data buffer.
            Assert.Equal("Unknown request: Calibrate", other.Result.Status);
            Assert.Null(other.Result.Data.Buffer);

            scanner.Stop();
            client.Dispose();
            var late = new Client("LateClient", "Probe/server");
            // Once the server has stopped, a new client's connect times out.
            Assert.Throws<TimeoutException>(() => Run(late.ConnectAsync(1000)));
        }
    }
}
