/*
 * Tests for creating, saving and opening a work cell graph through the main window, and for the
 * tree view and 3D scene built from it. File dialogs and message boxes are answered by
 * DialogUtils.Answer, which records each prompt and returns a fixed path or null. The tree is read
 * back as a nested text form so that parent links can be checked in one string. Closing the 3D
 * view ends the work cell, clearing Global.Graph, Global.WorkCellView3D and the tree document, and
 * stops the pose nodes of the robot servers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.OS;
using LotusAPI.Robotics.Graph;
using WeifenLuo.WinFormsUI.Docking;
using WELDEFEN.Common.WorkCell;
using WELDEFEN.WorkCellConfigurator;
using Xunit;

namespace WELDEFEN.Tests.WorkCellConfigurator
{
    /// <summary>
    /// File > New, Open and Save of the work cell, and its 3D view with live robots.
    /// </summary>
    public class WorkCellTests : ConfiguratorTest
    {
        /// <summary>
        /// Every prompt text asked during the test, in order.
        /// </summary>
        private readonly List<string> _prompts = new List<string>();

        /// <summary>
        /// Each dialog gets the same path back and records its text; a null path acts as a
        /// cancelled dialog.
        /// </summary>
        private void Answer(string path) => DialogUtils.Answer = text =>
        {
            _prompts.Add(text);
            return path;
        };

        /// <summary>
        /// Null when no live document has the title; disposed ones are skipped.
        /// </summary>
        private static T Doc<T>(string text) where T : DockContent =>
            Get<DockPanel>(Main, "dockpanel").Documents.OfType<T>().SingleOrDefault(d => d.Text == text && !d.IsDisposed);

        private static string Tree(DockContentWorkCellView view) =>
            string.Join(" ", Get<TreeView>(view, "_tree").Nodes.Cast<TreeNode>().Select(Branch));

        /// <summary>
        /// A leaf prints as its text and a parent as its text with its children in brackets; Base
        /// holding Robot holding Torch gives "Base(Robot(Torch))".
        /// </summary>
        private static string Branch(TreeNode n) => n.Nodes.Count == 0 ? n.Text : n.Text + "(" + string.Join(" ", n.Nodes.Cast<TreeNode>().Select(Branch)) + ")";

        /// <summary>
        /// Clicks Add node, then edits the node the property grid shows, which is the one just
        /// added.
        /// </summary>
        private static void AddNode(DockContentWorkCellView view, string name, double x)
        {
            Get<ToolStrip>(view, "_tools").Items.Cast<ToolStripItem>().Single(i => i.Text == "Add node").PerformClick();
            var node = (WorkCellNode)Get<PropertyGrid>(view, "_grid").SelectedObject;
            node.Name = name;
            node.X = x;
        }

        [Fact]
        public void New_ShowsAnEmptyWorkCellWhoseNodesAreEditedInTheReusedView()
        {
            Call(Main, "btNewWorkCell_Click", null, EventArgs.Empty);
            var view = Doc<DockContentWorkCellView>("WorkCell");
            Assert.Empty(Global.Graph.Nodes);
            AddNode(view, "Base", 0);
            AddNode(view, "Robot", 10);
            AddNode(view, "Extra", 1);
            // Removes the selected node, here Extra, the last one added; SetGraph then redraws the
            // tree from the graph.
            Get<ToolStrip>(view, "_tools").Items.Cast<ToolStripItem>().Single(i => i.Text == "Remove node").PerformClick();
            Call(view, "SetGraph", Global.Graph);
            Assert.Equal("Base(Robot)", Tree(view));

            // A second New reuses the same view and empties its tree.
            Call(Main, "btNewWorkCell_Click", null, EventArgs.Empty);
            Assert.Same(view, Doc<DockContentWorkCellView>("WorkCell"));
            Assert.Equal("", Tree(view));
        }

        [Fact]
        public void SaveThenOpen_RoundTripsNestedNodesIntoBothViewsAndCancelKeepsAll()
        {
            _ = Main;
            string file = Path.Combine(Global.SettingDir, "cell.json");
            // Nodes are listed child before parent, yet opening nests them by ParentName; the
            // Torch position adds its own X 1, Robot's X 10 and Base's Y 5, giving 11, 5, 0.
            Global.Graph = new WorkCellGraph { Nodes = { new WorkCellNode { Name = "Torch", ParentName = "Robot", X = 1 }, new WorkCellNode { Name = "Base", Y = 5 }, new WorkCellNode { Name = "Robot", ParentName = "Base", X = 10 } } };
            Answer(file);
            Call(Main, "btSave_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Save graph" }, _prompts);
            Global.Graph = null;

            Call(Main, "btOpenWorkCell_Click", null, EventArgs.Empty);

            Assert.Equal("Open graph", _prompts.Last());
            Assert.Equal("Base(Robot(Torch))", Tree(Doc<DockContentWorkCellView>("WorkCell")));
            var scene = Doc<LotusAPI.Robotics.Graph.DockContentWorkCellView3D>("SceneView").SceneView.Scene;
            Assert.Equal(new[] { 11f, 5f, 0f }, scene["Torch"].Position);

            var graph = Global.Graph;
            // A cancelled open keeps the current graph object.
            Answer(null);
            Call(Main, "btOpenWorkCell_Click", null, EventArgs.Empty);
            Assert.Same(graph, Global.Graph);

            string other = Path.Combine(Global.SettingDir, "other.json");
            // Opening another file refills the same scene, which now holds only Fixture.
            File.WriteAllText(other, "{ \"Nodes\": [ { \"Name\": \"Fixture\" } ] }");
            Answer(other);
            Call(Main, "btOpenWorkCell_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Fixture" }, scene.Objects.Select(o => o.Name));
            Doc<DockContent>("SceneView").Close();
        }

        [Fact]
        public void Save_WithoutAWorkCellShowsAnError()
        {
            // With no graph, Save shows one error through the prompt and writes no file.
            Global.Graph = null;
            Answer(Path.Combine(Global.SettingDir, "none.json"));
            Call(Main, "btSave_Click", null, EventArgs.Empty);
            Assert.Equal("There is nothing to save.", _prompts.Single());
            Assert.False(File.Exists(Path.Combine(Global.SettingDir, "none.json")));
        }

        [Fact]
        public void SceneView_RobotsFollowTheirPoseUntilItClosesWhichEndsTheWorkCell()
        {
            _ = Main;
            string file = Path.Combine(Global.SettingDir, "robots.json");
            File.WriteAllText(file, "{ \"Nodes\": [ { \"Name\": \"Welder\", \"X\": 3 } ] }");
            var welder = new RobotServer { Name = "Welder" };
            var spare = new RobotServer { Name = "Spare" };
            Global.RobotServers = new List<RobotServer> { welder, spare };
            welder.Start();
            spare.Start();
            Answer(file);
            Call(Main, "btOpenWorkCell_Click", null, EventArgs.Empty);
            var view3D = Global.WorkCellView3D;
            var scene = view3D.SceneView.Scene;

            // Moving the Welder robot moves its object in the scene; Spare, not in the file, still
            // gets an object of its own.
            welder.Robot.Pose.X = 120;
            welder.Robot.Pose.Y = 40;
            Wait(() => scene["Welder"].Position[0] == 120f && scene["Welder"].Position[1] == 40f);
            Wait(() => scene.Objects.Any(o => o.Name == "Spare"));
            // One pose view node runs for each of the two robot servers.
            Assert.Equal(2, AbeoOS.GetNodes().Count(n => n.Name == "RobotPoseView"));

            // Closing the 3D view stops those nodes and ends the work cell, as the checks below
            // confirm.
            view3D.Close();
            Assert.Equal(0, AbeoOS.GetNodes().Count(n => n.Name == "RobotPoseView"));
            Assert.Null(Global.Graph);
            Assert.Null(Global.WorkCellView3D);
            Assert.Null(Doc<DockContentWorkCellView>("WorkCell"));
        }
    }
}
