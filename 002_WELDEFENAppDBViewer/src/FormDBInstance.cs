/*
 * Shows one database connection in a docked window: the constructor loads table and view names,
 * each with its columns as children, into the tree and fills the editor with a 20-row query on the
 * first table. Shift-clicking a node inserts its name into the editor. Double-clicking a table or
 * view loads a query or view source, and a plain double-click also runs a query through
 * FormDBViewer.Instance. RunQueryAsync runs the editor text, binds the result to the grid and
 * raises DataChanged. The mouse-down handler records double-clicks so the expand and collapse
 * handlers can cancel the toggle a double-click would cause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Abeo.Controls;
using LotusAPI;
using LotusAPI.Data;
using WeifenLuo.WinFormsUI.Docking;

namespace WELDEFEN.App.DBViewer
{
    public partial class FormDBInstance : DockContent
    {
        /// <summary>
        /// Created once in the constructor and used by every handler after that.
        /// </summary>
        private DbEngine _db = null;
        /// <summary>
        /// The double-click handler uses these lists to tell table and view nodes from column
        /// nodes; they stay empty if loading fails.
        /// </summary>
        private List<string> _tables = new List<string>();
        private List<string> _views = new List<string>();
        /// <summary>
        /// Raised after each successful query with the table that was just loaded into the grid.
        /// </summary>
        public event EventHandler<DataTable> DataChanged = null;
        public FormDBInstance(DbConInfo con)
        {
            InitializeComponent();
            queryEdit.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular);
            queryEdit.SetHighlighting("SQL");
            dgv.ReadOnly = true;
            // The engine is created outside the try, but metadata errors inside it are only
            // logged, so the form still opens, with whatever tree nodes were added before the
            // failure.
            _db = con.CreateEngine();
            try
            {
                _tables = _db.GetTables();
                _views = _db.GetViews();
                trv.SuspendLayout();
                trv.Nodes.AddRange(_tables.Select(x => new TreeNode(x, 0, 0) { Tag = x }).ToArray());
                trv.Nodes.AddRange(_views.Select(x => new TreeNode(x, 1, 1) { Tag = x }).ToArray());
                // Only top-level nodes are visited, so views get their columns from
                // GetTableColumns too; image indices 0, 1 and 2 match the Table, View and Column
                // keys in dbicons.
                foreach (TreeNode n in trv.Nodes)
                {
                    n.Nodes.AddRange(_db.GetTableColumns(n.Text).Select(x => new TreeNode(x, 2, 2) { Tag = x }).ToArray());
                }
                trv.ResumeLayout();
                trv.Click += (s, e) =>
                {
                    if (trv.SelectedNode != null)
                    {
                        // Tag holds the plain name, which for a child node is a column name.
                        string name = trv.SelectedNode.Tag.ToString();
                        // The exact comparison means Ctrl+Shift or Alt+Shift clicks insert
                        // nothing.
                        if (ModifierKeys == Keys.Shift)
                        {
                            InsertTableName(name);
                        }
                    }
                };

                trv.DoubleClick += async (s, e) =>
                {
                    if (trv.SelectedNode != null)
                    {
                        string name = trv.SelectedNode.Tag.ToString();
                        // Column nodes pass this check only when a column has the same name as a
                        // table or view.
                        if (_views.Contains(name) || _tables.Contains(name))
                        {
                            // The Alt branch also runs for tables, because the check above accepts
                            // both lists.
                            if (ModifierKeys == Keys.Alt)
                            {
                                queryEdit.Text = _db.GetViewSource(name);
                            }
                            else if (ModifierKeys == Keys.None)
                            {
                                // The query builder writes the row limit in the engine's own SQL
                                // dialect.
                                queryEdit.Text = _db.NewQuery().Select("*").From(name).Limit(20).ToSql();
                                await FormDBViewer.Instance.RunQueryAsync();
                            }
                        }
                        queryEdit.Refresh();
                    }
                };

                if (_tables.Count > 0)
                {                   
                    queryEdit.Text = _db.NewQuery().Select("*").From(_tables[0]).Limit(20).ToSql();
                    queryEdit.Refresh();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                Logger.Trace(ex.StackTrace);
            }
        }
        private void InsertTableName(string name)
        {
            // FormatIdentifier applies the engine's identifier quoting before the name is
            // inserted.
            string n = _db.FormatIdentifier(name);
            var ta = queryEdit.ActiveTextAreaControl.TextArea;
            var doc = ta.Document;
            int offset = ta.Caret.Offset;
            var sel = ta.SelectionManager;
            // Only the first selection is replaced; with no selection the name goes in at the
            // caret.
            if (sel.HasSomethingSelected)
            {
                var s = sel.SelectionCollection[0];
                doc.Replace(s.Offset, s.Length, n);
            }
            else
            {
                doc.Insert(offset, n);
            }
            queryEdit.Refresh();
        }
        private void nEWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            queryEdit.Text = "";
            queryEdit.Refresh();
        }
        internal async Task RunQueryAsync()
        {
            try
            {
                string query = queryEdit.Text;
                DataTable dt = new DataTable();
                await Utils.DoWorkAsync("Reading data...", async () =>
                 {
                     using (DbDataReader reader = await _db.ExecuteReaderAsync(query))
                     {
                         // The DataTable is filled on a pool thread; the grid is bound only after
                         // that finishes.
                         await Task.Run(() =>
                         {
                             dt.Load(reader);
                         });
                         dgv.DataSource = dt;
                         DataChanged?.Invoke(this, dt);
                     }
                 });
            }
            catch (Exception ex)
            {
                // On failure the grid keeps its previous data and DataChanged is not raised.
                DialogUtils.ShowErr(ex);
            }
        }

        private async void sELECTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using var frm = new FormQueryBuilder(_db);
                // Cancel leaves the editor unchanged; any other result replaces its text and runs
                // the query.
                if (frm.ShowDialog() == DialogResult.Cancel)
                    return;
                queryEdit.Text = frm.Query;
                queryEdit.Refresh();
                await RunQueryAsync();
            }
            catch (Exception ex)
            {
                DialogUtils.ShowErr(ex);
            }
        }

        /// <summary>
        /// Set on every mouse-down and cleared by the first expand or collapse it cancels.
        /// </summary>
        bool _dblClick = false;
        private void trv_MouseDown(object sender, MouseEventArgs e)
        {
            _dblClick = e.Clicks == 2 && e.Button == MouseButtons.Left;
            // Mono selects the node only after Click; select it here, as Windows does, so a
            // Shift-click inserts the clicked name.
            trv.SelectedNode = trv.GetNodeAt(e.Location) ?? trv.SelectedNode;
        }

        private void trv_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Only a toggle reported as Collapse is cancelled, and clearing the flag lets the next
            // toggle go through.
            if (e.Action == TreeViewAction.Collapse && _dblClick)
            {
                _dblClick = false;
                e.Cancel = true;
            }
        }

        private void trv_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action == TreeViewAction.Expand && _dblClick)
            {
                _dblClick = false;
                e.Cancel = true;
            }
        }
    }
}
