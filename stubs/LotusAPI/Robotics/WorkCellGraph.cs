// Stand-in for LotusAPI.Robotics.Graph: the work cell as a tree of named nodes (frames, robots,
// tools, parts), its edit view and its 3D view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LotusAPI.Controls;
using Newtonsoft.Json;
using WeifenLuo.WinFormsUI.Docking;

namespace LotusAPI.Robotics.Graph
{
    public class WorkCellNode
    {
        public string Name { get; set; } = "Node";

        /// <summary>
        /// The name of the node this one is placed on; empty for a root.
        /// </summary>
        public string ParentName { get; set; } = "";

        /// <summary>
        /// The offset from the parent.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        [JsonIgnore, Browsable(false)]
        public WorkCellNode Parent { get; internal set; }

        [JsonIgnore, Browsable(false)]
        public IEnumerable<WorkCellNode> Path => Parent == null ? new[] { this } : Parent.Path.Concat(new[] { this });

        public override string ToString() => Name;
    }

    public class WorkCellGraph
    {
        public List<WorkCellNode> Nodes { get; set; } = new List<WorkCellNode>();

        /// <summary>
        /// Links each node to its parent; a parent that is missing, or one that would make a
        /// loop, leaves the node a root.
        /// </summary>
        public void Init()
        {
            foreach (var n in Nodes) n.Parent = null;
            foreach (var n in Nodes)
            {
                var parent = Nodes.FirstOrDefault(p => p.Name == n.ParentName && p != n);
                if (parent != null && !parent.Path.Contains(n)) n.Parent = parent;
            }
        }

        /// <summary>
        /// Empties the scene, puts each node into it at its place in the cell, and renders.
        /// </summary>
        public void SetupView(SceneViewer view)
        {
            view.Scene.Clear();
            foreach (var n in Nodes)
            {
                view.Scene.Add(n.Name).Position = new[] { (float)n.Path.Sum(p => p.X), (float)n.Path.Sum(p => p.Y), (float)n.Path.Sum(p => p.Z) };
            }
            view.Render();
        }
    }

    /// <summary>
    /// The graph as a tree; the selected node is edited in the property grid.
    /// </summary>
    public class DockContentWorkCellView : DockContent
    {
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Left, Width = 260, HideSelection = false };
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        private readonly ToolStrip _tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private WorkCellGraph _graph;

        public DockContentWorkCellView()
        {
            Controls.Add(_grid);
            Controls.Add(_tools);
            Controls.Add(_tree);
            _tools.Items.Add("Add node", null, (s, e) => AddNode());
            _tools.Items.Add("Remove node", null, (s, e) => RemoveNode());
            _tree.AfterSelect += (s, e) => _grid.SelectedObject = e.Node?.Tag;
            _grid.PropertyValueChanged += (s, e) => ShowGraph(_grid.SelectedObject as WorkCellNode);
        }

        public void SetGraph(WorkCellGraph graph)
        {
            _graph = graph;
            ShowGraph(null);
        }

        /// <summary>
        /// A new node on the selected one, or a new root, under a name that no node has.
        /// </summary>
        public void AddNode()
        {
            var parent = _tree.SelectedNode?.Tag as WorkCellNode;
            int number = _graph.Nodes.Count + 1;
            while (_graph.Nodes.Any(n => n.Name == "Node" + number)) number++;
            var node = new WorkCellNode { Name = "Node" + number, ParentName = parent?.Name ?? "" };
            _graph.Nodes.Add(node);
            ShowGraph(node);
        }

        /// <summary>
        /// Removes the selected node; the nodes on it become roots.
        /// </summary>
        public void RemoveNode()
        {
            if (!(_tree.SelectedNode?.Tag is WorkCellNode node)) return;
            _graph.Nodes.Remove(node);
            ShowGraph(null);
        }

        private void ShowGraph(WorkCellNode select)
        {
            _graph.Init();
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            var items = _graph.Nodes.ToDictionary(n => n, n => new TreeNode(n.Name) { Tag = n });
            foreach (var n in _graph.Nodes)
            {
                (n.Parent == null ? _tree.Nodes : items[n.Parent].Nodes).Add(items[n]);
            }
            _tree.ExpandAll();
            _tree.EndUpdate();
            _tree.SelectedNode = select == null ? null : items[select];
            _grid.SelectedObject = select;
        }
    }

    /// <summary>
    /// The 3D view of the work cell.
    /// </summary>
    public class DockContentWorkCellView3D : DockContent
    {
        private readonly OpenGLView _view = new OpenGLView { Dock = DockStyle.Fill, GLBackgroundColor = System.Drawing.Color.FromArgb(0, 43, 54) };

        public DockContentWorkCellView3D()
        {
            Controls.Add(_view);
            SceneView = new SceneViewer("WorkCell", _view);
        }

        public SceneViewer SceneView { get; }
    }
}
