/*
 * Builds a nested filter expression as a tree of controls. "AND" and "OR" nodes hold child
 * ConditionView controls in their inner panel, and leaf nodes show column, operator and value
 * combo boxes. GetCondition walks the tree recursively and returns parenthesized text joined by
 * each group's operator. Edits and removals bubble up as ConditionChanged through the handlers
 * AddCond attaches, and height changes climb the same chain through AdjustHeight and GetParent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LotusAPI.Data;

namespace WELDEFEN.App.DBViewer
{
    public class ConditionView : UserControl
    {
        private ColoredGroupBox groupBox;
        private Panel panelCond;
        private Panel panel;
        private ComboBox cbbCOND;
        private ComboBox cbbCOL;
        private ComboBox cbbVALUE;
        private ContextMenuStrip ctxMenu;
        private ToolStripMenuItem aNDToolStripMenuItem;
        private ToolStripMenuItem oRToolStripMenuItem;
        private ToolStripMenuItem conditionToolStripMenuItem;
        private Label btCLOSE;

        public override string ToString()
        {
            // Returns the node kind: "AND", "OR", or the leaf value given to the constructor.
            return _cond;
        }

        /// <summary>
        /// Raised for edits in this node's combo boxes, for its removal, and, through the handlers
        /// AddCond attaches, for any change in a descendant.
        /// </summary>
        internal event EventHandler ConditionChanged;

        /// <summary>
        /// A group yields "(" + children joined by " AND " or " OR " + ")", and one with no
        /// children yields "()". A leaf concatenates the formatted column, operator text and value
        /// text with no spaces between them.
        /// </summary>
        public string GetCondition(DbEngine db)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");

            var cCond = panel.Controls.Count;
            if (_cond == "AND" || _cond == "OR")
            {
                if (cCond > 0)
                {
                    for (int x = 0; x < cCond; x++)
                    {
                        // Every control in panel is cast to ConditionView, so only AddCond should
                        // add to panel.
                        sb.Append((panel.Controls[x] as ConditionView).GetCondition(db));
                        if (x < cCond - 1)
                            sb.Append(" " + _cond + " ");
                    }
                }
            }
            else
            {
                sb.Append(db.FormatIdentifier(cbbCOL.Text));
                sb.Append(cbbCOND.Text);
                sb.Append(cbbVALUE.Text);
            }

            sb.Append(")");
            return sb.ToString();
        }

        string _cond = "";
        string[] _colNames = null;
        private IContainer components = null;

        public ConditionView(string cond, string[] columns)
        {
            
            InitializeComponent();

            _cond = cond;
            // Each child created in AddCond gets this same array, so the whole tree offers one
            // column list.
            _colNames = columns ?? new string[0];
            cbbVALUE.Text = "";
            cbbCOL.Items.AddRange(columns);
            if (columns.Length != 0)
                cbbCOL.SelectedIndex = 0;

            if (cond == "AND" || cond == "OR")
            {
                groupBox.Text = cond;
                panelCond.Visible = false;
                panel.AutoScroll = false;

                Height = 128;
                groupBox.BorderColor = Color.Black;
                groupBox.BackgroundColor = groupBox.TitleBackColor =
                    cond == "AND" ? Color.FromArgb(150, 220, 150) : Color.FromArgb(150, 150, 220);

                // A new group starts with two empty leaves so it has something to combine.
                AddCond("");
                AddCond("");
            }
            else
            {
                groupBox.Text = "";
                groupBox.BorderColor = Color.Black;
                groupBox.BackgroundColor = Color.Gray;
                cbbCOND.SelectedItem = "=";

                panel.Visible = false;

                Height = 32;
            }

            // This overrides the heights set above. A leaf has no children in panel, so it ends at
            // 48.
            AdjustHeight();

            // The ancestor is looked up before removal because GetParent reads Parent, which no
            // longer leads to it once the node is removed.
            btCLOSE.DoubleClick += (s, e) =>
            {
                var parent = this.Parent;
                var grandParent = GetParent();
                if(parent != null)
                {
                    parent.Controls.Remove(this);
                    this.Dispose();
                    
                }

                grandParent?.AdjustHeight();
                // The node's handlers are still attached, so the query is rebuilt without it.
                ConditionChanged?.Invoke(this, EventArgs.Empty);
            };

            cbbCOL.TextChanged += (s, e) =>
            {
                ConditionChanged?.Invoke(this, EventArgs.Empty);
            };

            cbbCOND.TextChanged += (s, e) =>
            {
                ConditionChanged?.Invoke(this, EventArgs.Empty);
            };

            cbbVALUE.TextChanged += (s, e) =>
            {
                ConditionChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// A nested node sits in its parent's panel, panel sits in groupBox, and groupBox sits in
        /// the parent ConditionView. That is why the Panel case climbs three levels.
        /// </summary>
        ConditionView GetParent()
        {
            if (Parent is ConditionView)
                return Parent as ConditionView;
            else if (Parent is ColoredGroupBox)
                return Parent.Parent as ConditionView;
            else if (Parent is Panel)
                return Parent.Parent.Parent as ConditionView;
            else
                return null;
        }

        public void AdjustHeight()
        {
            if (panel.Controls.Count == 0)
            {
                Height = 48;
            }
            else
            {
                // 24 reserves the group's title strip. For example, two leaves of 48 give 24 + 96
                // + 3 = 123.
                var i = 24;
                foreach (Control c in panel.Controls)
                {
                    i += c.Height;
                }
                Height = i + 3;
            }
            // The new height propagates up so every ancestor grows or shrinks with it.
            GetParent()?.AdjustHeight();
        }

        /// <summary>
        /// BringToFront makes the new top-docked child dock after its siblings, so it appears at
        /// the bottom. SuspendLayout batches the relayout caused by adding it and resizing.
        /// </summary>
        void AddCond(string cond = "")
        {
            this.SuspendLayout();

            var v = new ConditionView(cond, _colNames);
            v.Dock = DockStyle.Top;
            panel.Controls.Add(v);
            v.BringToFront();
            // The child's notification is re-raised with this node as sender, so one handler on
            // the root sees changes anywhere below it.
            v.ConditionChanged += (s, _) =>
            {
                ConditionChanged?.Invoke(this, EventArgs.Empty);
            };
            AdjustHeight();

            this.ResumeLayout();
        }

        /// <summary>
        /// These menu entries belong to groupBox's context menu and add a nested group or leaf
        /// under the clicked node.
        /// </summary>
        private void aNDToolStripMenuItem_Click(object sender, EventArgs e) => AddCond("AND");

        private void oRToolStripMenuItem_Click(object sender, EventArgs e) => AddCond("OR");

        private void conditionToolStripMenuItem_Click(object sender, EventArgs e) => AddCond("");

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.ctxMenu = new ContextMenuStrip(this.components);
            this.aNDToolStripMenuItem = new ToolStripMenuItem();
            this.oRToolStripMenuItem = new ToolStripMenuItem();
            this.conditionToolStripMenuItem = new ToolStripMenuItem();
            this.groupBox = new ColoredGroupBox();
            this.btCLOSE = new Label();
            this.panel = new Panel();
            this.panelCond = new Panel();
            this.cbbVALUE = new ComboBox();
            this.cbbCOND = new ComboBox();
            this.cbbCOL = new ComboBox();
            this.ctxMenu.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.panelCond.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new ToolStripItem[] {
                this.aNDToolStripMenuItem,
                this.oRToolStripMenuItem,
                this.conditionToolStripMenuItem});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new Size(128, 70);
            // 
            // aNDToolStripMenuItem
            // 
            this.aNDToolStripMenuItem.Name = "aNDToolStripMenuItem";
            this.aNDToolStripMenuItem.Size = new Size(127, 22);
            this.aNDToolStripMenuItem.Text = "AND";
            this.aNDToolStripMenuItem.Click += new EventHandler(this.aNDToolStripMenuItem_Click);
            // 
            // oRToolStripMenuItem
            // 
            this.oRToolStripMenuItem.Name = "oRToolStripMenuItem";
            this.oRToolStripMenuItem.Size = new Size(127, 22);
            this.oRToolStripMenuItem.Text = "OR";
            this.oRToolStripMenuItem.Click += new EventHandler(this.oRToolStripMenuItem_Click);
            // 
            // conditionToolStripMenuItem
            // 
            this.conditionToolStripMenuItem.Name = "conditionToolStripMenuItem";
            this.conditionToolStripMenuItem.Size = new Size(127, 22);
            this.conditionToolStripMenuItem.Text = "Condition";
            this.conditionToolStripMenuItem.Click += new EventHandler(this.conditionToolStripMenuItem_Click);
            // 
            // groupBox
            // 
            this.groupBox.BackgroundColor = Color.White;
            this.groupBox.BorderColor = Color.Black;
            this.groupBox.ContextMenuStrip = this.ctxMenu;
            this.groupBox.Controls.Add(this.btCLOSE);
            this.groupBox.Controls.Add(this.panel);
            this.groupBox.Controls.Add(this.panelCond);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Font = new Font("Segoe UI", 10F);
            this.groupBox.Location = new Point(3, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new Padding(28, 0, 3, 3);
            this.groupBox.Size = new Size(485, 85);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "AND";
            this.groupBox.TitleBackColor = Color.White;
            this.groupBox.TitleForeColor = Color.Black;
            // 
            // btCLOSE
            // 
            this.btCLOSE.BackColor = Color.FromArgb(224, 224, 224);
            this.btCLOSE.BorderStyle = BorderStyle.FixedSingle;
            this.btCLOSE.Location = new Point(4, 18);
            this.btCLOSE.Margin = new Padding(0);
            this.btCLOSE.Name = "btCLOSE";
            this.btCLOSE.Size = new Size(21, 21);
            this.btCLOSE.TabIndex = 2;
            this.btCLOSE.Text = "X";
            this.btCLOSE.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel
            // 
            this.panel.BackColor = Color.Transparent;
            this.panel.Dock = DockStyle.Fill;
            this.panel.Font = new Font("Segoe UI", 10F);
            this.panel.ForeColor = Color.FromArgb(98, 123, 131);
            this.panel.Location = new Point(28, 42);
            this.panel.Name = "panel";
            this.panel.Size = new Size(454, 40);
            this.panel.TabIndex = 1;
            // 
            // panelCond
            // 
            this.panelCond.BackColor = Color.Transparent;
            this.panelCond.Controls.Add(this.cbbVALUE);
            this.panelCond.Controls.Add(this.cbbCOND);
            this.panelCond.Controls.Add(this.cbbCOL);
            this.panelCond.Dock = DockStyle.Top;
            this.panelCond.Font = new Font("Segoe UI", 10F);
            this.panelCond.ForeColor = Color.FromArgb(98, 123, 131);
            this.panelCond.Location = new Point(28, 18);
            this.panelCond.Name = "panelCond";
            this.panelCond.Size = new Size(454, 24);
            this.panelCond.TabIndex = 0;
            // 
            // cbbVALUE
            // 
            this.cbbVALUE.Dock = DockStyle.Fill;
            this.cbbVALUE.Font = new Font("Segoe UI", 9F);
            this.cbbVALUE.FormattingEnabled = true;
            this.cbbVALUE.Items.AddRange(new object[] {
                "0",
                "1",
                "TRUE",
                "FALSE"});
            this.cbbVALUE.Location = new Point(288, 0);
            this.cbbVALUE.Name = "cbbVALUE";
            this.cbbVALUE.Size = new Size(166, 23);
            this.cbbVALUE.TabIndex = 2;
            // 
            // cbbCOND
            // 
            this.cbbCOND.Dock = DockStyle.Left;
            this.cbbCOND.Font = new Font("Segoe UI", 9F);
            this.cbbCOND.FormattingEnabled = true;
            this.cbbCOND.Items.AddRange(new object[] {
                "=",
                "!=",
                "<",
                ">",
                "<=",
                ">=",
                "LIKE",
                "BETWEEN"});
            this.cbbCOND.Location = new Point(184, 0);
            this.cbbCOND.Name = "cbbCOND";
            this.cbbCOND.Size = new Size(104, 23);
            this.cbbCOND.TabIndex = 1;
            // 
            // cbbCOL
            // 
            this.cbbCOL.Dock = DockStyle.Left;
            this.cbbCOL.Font = new Font("Segoe UI", 9F);
            this.cbbCOL.FormattingEnabled = true;
            this.cbbCOL.Location = new Point(0, 0);
            this.cbbCOL.Name = "cbbCOL";
            this.cbbCOL.Size = new Size(184, 23);
            this.cbbCOL.TabIndex = 0;
            // 
            // ConditionView
            // 
            this.Controls.Add(this.groupBox);
            this.Name = "ConditionView";
            this.Padding = new Padding(3, 0, 3, 3);
            this.Size = new Size(491, 88);
            this.ctxMenu.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.panelCond.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
