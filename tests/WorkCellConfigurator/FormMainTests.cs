/*
 * xUnit tests that drive the configurator's main window by calling its private click handlers and
 * reading its private fields by name through helpers of the ConfiguratorTest base class. The tests
 * cover the About box, the log view and its file watcher, hiding to the tray and restoring, a
 * second launch of Program.Main, and the layout at start. They share the Main window, so each test
 * leaves it visible or hidden and later tests start from that state. ExitTests ends the program,
 * so it sits in its own collection and runs apart from the rest.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Controls.MDI;
using LotusAPI.Utils;
using WeifenLuo.WinFormsUI.Docking;
using WELDEFEN.WorkCellConfigurator;
using Xunit;

namespace WELDEFEN.Tests.WorkCellConfigurator
{
    /// <summary>
    /// The main window's jobs, in the order of their names, so that Launch sees the log view as
    /// the program starts. Minimizing needs a window manager, which the test display lacks;
    /// closing takes the same way to the tray.
    /// </summary>
    [TestCaseOrderer("WELDEFEN.Tests.ByName", "WELDEFEN.Tests")]
    public class FormMainTests : ConfiguratorTest
    {
        /// <summary>
        /// The private "_logview" field is read again on each access, so a test always gets the
        /// view the window holds at that moment.
        /// </summary>
        private static DockContentLogView LogView => Get<DockContentLogView>(Main, "_logview");

        /// <summary>
        /// The items of the private "_lines" list box inside the log view; the tests cast them to
        /// strings to match log lines.
        /// </summary>
        private static ListBox.ObjectCollection LogLines => Get<ListBox>(LogView, "_lines").Items;

        [Fact]
        public void About_ShowsTheAboutBox()
        {
            string shown = null;
            // The handler is registered before the click because the box appears during the click;
            // it records the title and closes the form so that nothing stays open after the test.
            WhenShown<Form>(f => { shown = f.Text; f.Close(); }, "About WELDEFEN WorkCell Configurator");
            Call(Main, "aboutToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("About WELDEFEN WorkCell Configurator", shown);
        }

        [Fact]
        public void LogView_DocksAtBottomShowsTheLogAndEmptiesOnANewLogFile()
        {
            // At launch the log view is a tabbed document, so this click is what moves it to the
            // bottom dock.
            Call(Main, "btLogViewShowHide_Click", null, EventArgs.Empty);
            Assert.Equal(DockState.DockBottom, LogView.DockState);
            Assert.True(LogView.Visible);

            Logger.Warn("welding started");
            // Wait polls because the line can reach the list after Warn returns; only the end of
            // the line is matched, since the test does not fix the text before the level tag.
            Wait(() => LogLines.Cast<string>().Any(l => l.EndsWith("[WARN] welding started")));

            // The first tab strip found in the log view's pane; its first tab is the log view.
            var strip = Find<DockPaneStripBase>(LogView.Pane, s => true);
            // CloseRect(0) gives the close button of tab 0; releasing the mouse 2 pixels inside
            // its top-left corner acts as a user click on it.
            var close = (System.Drawing.Rectangle)Call(strip, "CloseRect", 0);
            Raise(strip, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, close.X + 2, close.Y + 2, 0));
            Assert.False(LogView.Visible);
            // Showing the view again brings back the earlier warning, so closing the tab hid the
            // view without clearing its lines.
            Call(Main, "btLogViewShowHide_Click", null, EventArgs.Empty);
            Assert.True(LogView.Visible);
            Assert.Contains(LogLines.Cast<string>(), l => l.EndsWith("[WARN] welding started"));

            // The watcher interval is cut to 100 ms so that the new file is noticed well within
            // Wait.
            Get<LogFileWatcher>(Main, "logFileWatcher").Interval = 100;
            // An empty new log file in the log directory makes the view clear its lines.
            File.WriteAllText(Path.Combine(Global.Setting.LogDir, "9999-12-31.log"), "");
            Wait(() => LogLines.Count == 0);
        }

        [Fact]
        public void Close_HidesToTrayAndRestoreOrDoubleClickBringsItBack()
        {
            var tray = Get<NotifyIcon>(Main, "trayIcon");
            // Close hides the window to the tray rather than disposing it, which the next three
            // checks confirm.
            Main.Close();
            Assert.False(Main.Visible);
            Assert.False(Main.IsDisposed);
            Assert.True(tray.Visible);

            tray.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Restore").PerformClick();
            Assert.True(Main.Visible);
            Assert.Equal(FormWindowState.Normal, Main.WindowState);

            Main.Close();
            // NotifyIcon offers no public way to raise a double click, so its protected
            // OnDoubleClick is invoked by reflection; once the window is back, the tray icon is
            // hidden again.
            typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tray, new object[] { EventArgs.Empty });
            Assert.True(Main.Visible);
            Assert.False(tray.Visible);
        }

        [Fact]
        public void SecondLaunch_SendsShowAndTheFirstRestoresItself()
        {
            Main.Close();
            Assert.False(Main.Visible);

            var program = typeof(FormMain).Assembly.GetType("WELDEFEN.WorkCellConfigurator.Program");
            // Program.Main is non-public and static, so it is found and invoked by reflection on a
            // pool thread; the second launch is expected to reach the running instance and return,
            // and the 5000 ms wait fails the test if it keeps running.
            var second = Task.Run(() => program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            Assert.True(second.Wait(5000), "the second launch did not end");

            // Polled, because the first instance restores itself after the second launch has
            // already returned.
            Wait(() => Main.Visible && Main.WindowState == FormWindowState.Normal);
        }

        [Fact]
        public void Launch_ShowsMenuToolbarStatusBarAndTheLogViewDocument()
        {
            Assert.True(Main.Visible);
            Assert.Equal(new[] { "&File", "&View", "&Hardware", "&Tool", "&Help" }, Get<MenuStrip>(Main, "mainMenu").Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(10, Get<ToolStrip>(Main, "toolStrip1").Items.Count);
            Assert.True(Get<Control>(Main, "flatStatusBar1").Visible);
            // The log view is still a document only because "Launch_" sorts before "LogView_",
            // which moves it to the bottom.
            Assert.Equal(DockState.Document, LogView.DockState);
            Assert.Contains(LogLines.Cast<string>(), l => l.EndsWith("LotusAPI initialized"));
        }
    }

    /// <summary>
    /// Exit ends the program, so it runs after all other tests.
    /// </summary>
    [Collection("Program end")]
    public class ExitTests : ConfiguratorTest
    {
        [Fact]
        public void Exit_RefusedAtEitherPromptKeepsRunningAcceptedEndsTheProgram()
        {
            var prompts = new System.Collections.Generic.List<string>();
            bool confirm = false, permit = false;
            // Odd-numbered prompts get the confirm answer and even-numbered ones the permit
            // answer, so the two flags control the first and second question of each exit.
            DialogUtils.Answer = text =>
            {
                prompts.Add(text);
                return prompts.Count % 2 == 1 ? confirm : permit;
            };
            Call(Main, "exitToolStripMenuItem_Click", null, EventArgs.Empty);
            // With the first question refused, the second is never asked.
            Assert.Equal(new[] { "Do you want to exit the app?" }, prompts);
            prompts.Clear();
            confirm = true;
            Call(Main, "exitToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(2, prompts.Count);
            // Both questions were asked, but refusing the second one still leaves the window
            // alive.
            Assert.False(Main.IsDisposed);

            prompts.Clear();
            permit = true;
            var tray = Get<NotifyIcon>(Main, "trayIcon");
            // The window is hidden to the tray first so that Exit is taken from the tray menu.
            Main.Close();
            Assert.True(tray.Visible);
            // Exit from the tray menu inside a message loop, as Program runs one: the loop ends
            // when the program ends; a safety timer ends it otherwise.
            bool ended = true;
            // A Windows Forms timer ticks only while a message loop runs, so the Exit click
            // happens inside Application.Run below; disposing it in the tick makes it fire just
            // once.
            var exit = new Timer { Interval = 50 };
            exit.Tick += (s, e) =>
            {
                exit.Dispose();
                tray.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Exit").PerformClick();
            };
            // If the program does not end within 10 s, this timer marks the run as failed and ends
            // the loop itself, so the test cannot hang.
            var safety = new Timer { Interval = 10000 };
            safety.Tick += (s, e) =>
            {
                safety.Dispose();
                ended = false;
                Application.ExitThread();
            };
            exit.Start();
            safety.Start();
            // Runs a message loop without a form; it returns when the accepted exit ends the
            // program's loop or when the safety timer calls ExitThread.
            Application.Run();
            // Disposed after a normal end so that it can never tick later.
            safety.Dispose();
            Assert.True(ended);
            Assert.Equal(2, prompts.Count);
            Assert.False(tray.Visible);
        }
    }
}
