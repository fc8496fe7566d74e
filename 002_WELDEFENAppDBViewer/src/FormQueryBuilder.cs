/*
 * Lets the user build a SELECT statement from a table list, column check boxes, condition rows, an
 * ORDER BY column, a DESC flag and a LIMIT, and shows the generated SQL in a highlighted editor.
 * Every control change ends in RebuildQuery, which makes a fresh builder from the DbEngine and
 * rewrites the editor text. _colNames holds the current table's columns; it is replaced when the
 * table changes and is read by the check-menu handlers and by new condition rows. Query returns
 * the editor text, so hand edits made after the last rebuild are what the caller gets once OK
 * closes the dialog.
 */
namespace WELDEFEN.App.DBViewer
{
    using Abeo.Controls;
    using ICSharpCode.TextEditor;
    using LotusAPI;
    using LotusAPI.Data;
    using System;
    using System.Linq;

    public partial class FormQueryBuilder : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckedListBox ckbCols;
        private System.Windows.Forms.ComboBox cbbTableName;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox ckbDESC;
        private System.Windows.Forms.ComboBox cbbOrderBy;
        private ColoredGroupBox groupBox2;
        private ColoredGroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckbALL;
        private System.Windows.Forms.ComboBox cbbLIMIT;
        private TextEditorControl queryEdit;
        private FlatPanel panelConds;
        private ColoredGroupBox groupBox5;
        private ColoredGroupBox groupBox4;
        private ColoredGroupBox groupBox3;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem aNDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oRToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conditionToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip ctxColCheck;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAfterToolStripMenuItem;

        /// <summary>
        /// Set once in the constructor and used for table and column lookups, new query builders
        /// and rendering conditions.
        /// </summary>
        private DbEngine _db = null;
        private string[] _colNames = null;
        public string Query => queryEdit.Text;

        public FormQueryBuilder(DbEngine db)
        {
            InitializeComponent();
            try
            {
                _db = db;

                queryEdit.Font = new System.Drawing.Font("Consolas", 10, System.Drawing.FontStyle.Regular);
                queryEdit.SetHighlighting("SQL");

                // <editor-fold desc="SELECT">
                ckbALL.CheckedChanged += (o, e) =>
                {
                    ckbCols.Visible = cbbTableName.SelectedIndex >= 0 && !ckbALL.Checked;
                    RebuildQuery();
                };
                cbbTableName.Items.AddRange(_db.GetTables().ToArray());
                uncheckAfterToolStripMenuItem.Click += (o, e) =>
                {
                    if (ckbCols.SelectedIndex < 0) return;
                    // Unchecks from the selected row to the end; with row 3 selected among 10
                    // columns, rows 3 to 9 are unchecked and 0 to 2 keep their state.
                    for (int i = ckbCols.SelectedIndex; i < _colNames.Length; i++) ckbCols.SetItemChecked(i, false);
                    RebuildQuery();
                };
                checkAllToolStripMenuItem.Click += (o, e) =>
                {
                    for (int i = 0; i < _colNames.Length; i++) ckbCols.SetItemChecked(i, true);
                    RebuildQuery();
                };
                uncheckAllToolStripMenuItem.Click += (o, e) =>
                {
                    for (int i = 0; i < _colNames.Length; i++) ckbCols.SetItemChecked(i, false);
                    RebuildQuery();
                };
                cbbTableName.SelectedIndexChanged += (o, e) =>
                {
                    // Each table change reloads the columns, refills the ORDER BY list and checks
                    // every column, so earlier column choices are not kept.
                    _colNames = _db.GetTableColumns(cbbTableName.Text).ToArray();

                    cbbOrderBy.Items.Clear();
                    // Index 0 is the "<NONE>" entry, which RebuildQuery treats as no ORDER BY.
                    cbbOrderBy.Items.Add("<NONE>");
                    cbbOrderBy.Items.AddRange(_colNames);

                    ckbCols.Items.Clear();
                    ckbCols.Items.AddRange(_colNames);
                    for (int i = 0; i < _colNames.Length; i++) ckbCols.SetItemChecked(i, true);

                    ckbCols.Enabled = true;
                    RebuildQuery();
                };
                cbbLIMIT.SelectedIndex = 1;
                // The selection handler is attached above, so this selection loads the first
                // table's columns; with no tables this throws and the catch below reports it.
                cbbTableName.SelectedIndex = 0;
                // </editor-fold>

                cbbOrderBy.SelectedIndex = 0;

                ckbALL.CheckedChanged += (o, e) => { RebuildQuery(); };
                ckbDESC.CheckedChanged += (o, e) => { RebuildQuery(); };
                cbbOrderBy.TextChanged += (o, e) => { RebuildQuery(); };

                cbbTableName.TextChanged += (o, e) => { RebuildQuery(); };
                cbbLIMIT.TextChanged += (o, e) => { RebuildQuery(); };
            }
            catch (Exception ex)
            {
                // A failure during setup is shown to the user, but the form is still created.
                DialogUtils.ShowErrMsg(ex.Message);
            }
        }

        private void RebuildQuery()
        {
            try
            {
                QueryEngine qb = _db.NewQuery();
                if (ckbALL.Checked)
                {
                    qb.Select("*");
                }
                else
                {
                    // If every column is unchecked, the method returns without touching the
                    // editor, which keeps the previous SQL.
                    string[] cols = ckbCols.CheckedItems.Cast<string>().ToArray();
                    if (cols.Length == 0)
                    {
                        return;
                    }

                    qb.Select(cols);
                }
                qb.From(cbbTableName.Text);

                string cond = GetCondition();
                // An empty string or an empty pair of parentheses means no usable condition, so no
                // WHERE is added.
                if (cond != "" && cond != "()")
                {
                    qb.Where(cond);
                }

                if (cbbOrderBy.Text != "" && cbbOrderBy.Text != "<NONE>")
                {
                    // The second argument is true for ascending, which is used when DESC is
                    // unchecked.
                    qb.OrderBy(cbbOrderBy.Text, !ckbDESC.Checked);
                }

                // LIMIT text that is not an integer adds no LIMIT clause.
                if (int.TryParse(cbbLIMIT.Text, out int limit))
                {
                    qb.Limit(limit);
                }

                string sql = qb.ToSql();
                // Only a keyword with a space on either side starts a line, so a table or column name
                // that contains one, such as LIMITS, stays whole.
                sql = sql.Replace(" WHERE ", " \nWHERE ")
                         .Replace(" FROM ", " \nFROM ")
                         .Replace(" ORDER BY ", " \nORDER BY ")
                         .Replace(" LIMIT ", " \nLIMIT ")
                         ;
                queryEdit.Text = sql;
                queryEdit.Refresh();
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and the editor keeps its previous
                // text.
                Logger.Error(ex.Message);
                Logger.Trace(ex.StackTrace);
                DialogUtils.ShowErr(ex, true);
            }
        }
        /// <summary>
        /// 조건 항목을 하나 추가한다.
        /// </summary>
        private void AddCond(string cond = "")
        {
            SuspendLayout();
            // The new row receives the column list current at the time it is added; AddCond itself
            // does not rebuild the query, which is rebuilt when the row raises ConditionChanged.
            ConditionView view = new ConditionView(cond, _colNames);
            view.Dock = System.Windows.Forms.DockStyle.Top;
            view.ConditionChanged += (s, _) => { RebuildQuery(); };
            panelConds.Controls.Add(view);
            // Bringing a top-docked control to the front places it below the controls docked
            // earlier; it has to be in the panel for that.
            view.BringToFront();
            ResumeLayout();
        }

        /// <summary>
        /// The three menu items add a row started with "AND", with "OR" or with no prefix.
        /// </summary>
        private void aNDToolStripMenuItem_Click(object sender, EventArgs e) => AddCond("AND");
        private void oRToolStripMenuItem_Click(object sender, EventArgs e) => AddCond("OR");
        private void conditionToolStripMenuItem_Click(object sender, EventArgs e) => AddCond();

        /// <summary>
        /// 조건 문자열을 반환한다.
        /// </summary>
        public string GetCondition()
        {
            int ctrlCnt = panelConds.Controls.Count;
            if (ctrlCnt == 0) return "";

            // BringToFront in AddCond moves each new row to index 0, so this asks the most
            // recently added row for its text; with no rows the empty result leaves out the WHERE.
            return (panelConds.Controls[0] as ConditionView).GetCondition(_db);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form; the caller reads Query after OK.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void ckbCols_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the new check state is applied, so the rebuild is posted
            // to run afterwards; before the handle exists, as during the constructor's
            // SetItemChecked calls, the post is skipped and the explicit RebuildQuery there covers
            // it.
            if (IsHandleCreated) BeginInvoke(new Action(RebuildQuery));
        }
    }
}
