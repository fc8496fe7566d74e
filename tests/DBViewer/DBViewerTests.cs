/*
 * Tests of the DB viewer forms against a SQLite file made fresh in a temporary folder for each
 * test, and against a shared MariaDB database for the MySQL cases. The constructor points the
 * saved connection list at that folder and builds a table of 30 robots with a view over it. The
 * tests then drive the forms' private controls and handlers through UiTest's Get, Call and Raise.
 * Work that runs in the background is waited for with Wait or Run, and modal dialogs are handled
 * with WhenShown. Prompts are answered through DialogUtils.Answer, which also records each
 * prompt's text in _prompts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using LotusAPI;
using LotusAPI.Data;
using WeifenLuo.WinFormsUI.Docking;
using WELDEFEN.App.DBViewer;
using Xunit;

namespace WELDEFEN.Tests.DBViewer
{
    /// <summary>
    /// The DB Viewer's jobs on a SQLite file and on the MariaDB server of .ci/run.
    /// </summary>
    public class DBViewerTests : UiTest
    {
        /// <summary>
        /// The MySQL connection used by the dialect theory and the connection-list test; those
        /// tests need this server and login to be reachable.
        /// </summary>
        private static readonly DbConInfo MariaDb = new DbConInfo { Dialect = SqlDialect.MySQL, Host = "127.0.0.1", User = "weldefen", Password = "weldefen", Database = "weldefen_test" };
        /// <summary>
        /// A DbConInfo with only Host set is shown as "[SQLite] " plus the path, so Host holds the
        /// file path here.
        /// </summary>
        private readonly string _dbFile;
        /// <summary>
        /// The text of every prompt answered since AnswerPrompts was last called, in the order
        /// asked.
        /// </summary>
        private readonly List<string> _prompts = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, connection
        /// list and database file.
        /// </summary>
        public DBViewerTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            DbConInfo.ConListFile = Path.Combine(dir, "connections.json");
            // The list file does not exist yet at this point, so the connection test starts from
            // an empty list.
            DbConInfo.LoadConList();
            _dbFile = Path.Combine(dir, "cell.db");
            CreateSchema(new DbConInfo { Host = _dbFile });
        }

        /// <summary>
        /// Builds 30 rows, for example i = 1 gives (1, 'R1', 10) and i = 30 gives (30, 'R30', 300).
        /// The view fast therefore holds the 20 names with speed above 100. The view and the table
        /// are dropped first, so a database built by an earlier call or run starts again from the
        /// same rows.
        /// </summary>
        private static void CreateSchema(DbConInfo con)
        {
            var rows = string.Join(", ", Enumerable.Range(1, 30).Select(i => $"({i}, 'R{i}', {i * 10})"));
            using (var db = con.CreateEngine())
            {
                foreach (var sql in new[] { "DROP VIEW IF EXISTS fast", "DROP TABLE IF EXISTS robot",
                    "CREATE TABLE robot (id INTEGER PRIMARY KEY, name VARCHAR(20), speed INTEGER)",
                    "INSERT INTO robot (id, name, speed) VALUES " + rows,
                    "CREATE VIEW fast AS SELECT name FROM robot WHERE speed > 100" })
                {
                    // Run pumps the UI thread until the statement's task completes and rethrows
                    // its failure. The reader is disposed before the next statement runs.
                    var reader = db.ExecuteReaderAsync(sql);
                    Run(reader);
                    reader.Result.Dispose();
                }
            }
        }

        /// <summary>
        /// Dialogs return answer without being shown. This includes the file dialog of the Browse
        /// button, which takes the path from here.
        /// </summary>
        private void AnswerPrompts(object answer) => DialogUtils.Answer = text => { _prompts.Add(text); return answer; };

        /// <summary>
        /// Docks a query instance for _dbFile into a new viewer; the viewer is returned so a test
        /// can dock a second instance or call RunQueryAsync.
        /// </summary>
        private FormDBInstance ShowInstance(out FormDBViewer viewer)
        {
            viewer = new FormDBViewer();
            viewer.Show();
            var instance = new FormDBInstance(new DbConInfo { Host = _dbFile });
            instance.Show(Get<DockPanel>(viewer, "dockPanel"), DockState.Document);
            return instance;
        }

        /// <summary>
        /// Gives null until a query has set a DataTable as the grid's source, so tests can wait on
        /// it.
        /// </summary>
        private static DataTable Grid(FormDBInstance instance) => Get<DataGridView>(instance, "dgv").DataSource as DataTable;

        [Fact]
        public void Connect_ShowsTheChosenConnectionWithItsSchemaAndFirstSelect()
        {
            DbConInfo.ConnectionList.Add(new DbConInfo { Host = _dbFile });
            DbConInfo.SaveConList();
            var viewer = new FormDBViewer();
            viewer.Show();

            // The timer is set before the menu handler runs, because the handler waits until the
            // connect dialog is closed; the click lands while that dialog is shown.
            WhenShown<FormConnect>(f => Get<Button>(f, "bt_Connect").PerformClick());
            Call(viewer, "connectToolStripMenuItem_Click", null, EventArgs.Empty);

            var instance = Get<DockPanel>(viewer, "dockPanel").Documents.OfType<FormDBInstance>().Single();
            Assert.Equal("[SQLite] " + _dbFile, instance.Text);
            var trv = Get<TreeView>(instance, "trv");
            // Tables come before views, and each view node lists its own columns.
            Assert.Equal(new[] { "robot", "fast" }, trv.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "id", "name", "speed" }, trv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("name", trv.Nodes[1].Nodes[0].Text);
            Assert.Equal("SELECT * FROM \"robot\" LIMIT 20", Get<TextEditorControl>(instance, "queryEdit").Text);
        }

        [Fact]
        public void Connect_FailingConnectionShowsItsErrorAndOpensNothing()
        {
            DbConInfo.ConnectionList.Add(new DbConInfo { Dialect = SqlDialect.MySQL, Host = "127.0.0.1", User = "weldefen", Password = "wrong" });
            DbConInfo.SaveConList();
            var viewer = new FormDBViewer();
            viewer.Show();
            AnswerPrompts(null);

            WhenShown<FormConnect>(f => Get<Button>(f, "bt_Connect").PerformClick());
            Call(viewer, "connectToolStripMenuItem_Click", null, EventArgs.Empty);

            // The server's own error text reaches the prompt.
            Assert.Contains(_prompts, p => p.Contains("Access denied"));
            Assert.Empty(Get<DockPanel>(viewer, "dockPanel").Documents);
        }

        [Fact]
        public void Connections_AddBrowseSaveRemoveAreKeptBetweenRuns()
        {
            var frm = new FormConnect();
            frm.Show();
            var list = Get<ListBox>(frm, "lb_Connections");
            AnswerPrompts(_dbFile);
            Get<ComboBox>(frm, "cbb_DbEngine").Text = "SQLite";
            Call(frm, "bt_BrowseFile_Click", null, EventArgs.Empty);
            Assert.Equal(_dbFile, Get<TextBox>(frm, "tb_Host").Text);
            Call(frm, "bt_Add_Click", null, EventArgs.Empty);

            Get<ComboBox>(frm, "cbb_DbEngine").Text = "MySQL";
            Get<TextBox>(frm, "tb_Host").Text = MariaDb.Host;
            Get<TextBox>(frm, "tb_User").Text = MariaDb.User;
            Get<TextBox>(frm, "tb_Pass").Text = MariaDb.Password;
            Call(frm, "bt_Add_Click", null, EventArgs.Empty);
            // The second entry, the MySQL one, is selected before its database names are fetched
            // from the server.
            list.SelectedIndex = 1;
            Call(frm, "cbb_DbName_DropDown", null, EventArgs.Empty);
            Assert.Contains("weldefen_test", Get<ComboBox>(frm, "cbb_DbName").Items.Cast<string>());
            Get<ComboBox>(frm, "cbb_DbName").Text = "weldefen_test";
            Get<TextBox>(frm, "tb_Comment").Text = "cell server";
            Call(frm, "bt_Save_Click", null, EventArgs.Empty);

            // Answering no keeps both entries; the next call, answered yes, removes the SQLite
            // entry at index 0.
            AnswerPrompts(false);
            list.SelectedIndex = 0;
            Call(frm, "bt_Remove_Click", null, EventArgs.Empty);
            Assert.Equal(2, list.Items.Count);
            AnswerPrompts(true);
            Call(frm, "bt_Remove_Click", null, EventArgs.Empty);
            Assert.Equal("Are you sure you want to delete this connection?", _prompts.Last());
            frm.Dispose();

            // A new form reads the list back from the file, so only the saved MySQL entry remains,
            // comment included.
            var again = new FormConnect();
            var saved = Get<ListBox>(again, "lb_Connections").Items.Cast<DbConInfo>().Single();
            Assert.Equal("[MySQL] weldefen@127.0.0.1/weldefen_test", saved.ToString());
            Assert.Equal("cell server", Get<TextBox>(again, "tb_Comment").Text);
        }

        [Fact]
        public void Query_DoubleClickRunsFirstRowsShiftInsertsNameAndClearEmpties()
        {
            var instance = ShowInstance(out _);
            var trv = Get<TreeView>(instance, "trv");
            var editor = Get<TextEditorControl>(instance, "queryEdit");

            trv.SelectedNode = trv.Nodes[0];
            Raise(trv, "OnDoubleClick", EventArgs.Empty);
            Wait(() => Grid(instance) != null);
            // The double-click's query has LIMIT 20, so 20 of the 30 rows come back.
            Assert.Equal(20, Grid(instance).Rows.Count);

            var fast = trv.Nodes[1];
            // The press at 2 pixels inside the node's bounds selects the view node, as a click on
            // it would.
            Raise(trv, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, fast.Bounds.X + 2, fast.Bounds.Y + 2, 0));
            Assert.Same(fast, trv.SelectedNode);
            Call(instance, "InsertTableName", trv.SelectedNode.Tag.ToString());
            // The editor still holds the double-click's query; the quoted name is inserted at the
            // caret, which is at the start of the text.
            Assert.StartsWith("\"fast\"SELECT", editor.Text);

            Call(instance, "nEWToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("", editor.Text);
        }

        [Fact]
        public void DoubleClick_RunsTheQueryOfItsOwnConnection()
        {
            var first = ShowInstance(out var viewer);
            string otherFile = Path.Combine(Path.GetDirectoryName(_dbFile), "other.db");
            CreateSchema(new DbConInfo { Host = otherFile });
            var second = new FormDBInstance(new DbConInfo { Host = otherFile });
            second.Show(Get<DockPanel>(viewer, "dockPanel"), DockState.Document);
            // If the second tree's double-click ran this editor's text, the DELETE would run
            // instead; it must run the second instance's own query on other.db.
            Get<TextEditorControl>(first, "queryEdit").Text = "DELETE FROM robot";
            var trv = Get<TreeView>(second, "trv");

            trv.SelectedNode = trv.Nodes[0];
            Raise(trv, "OnDoubleClick", EventArgs.Empty);
            Wait(() => Grid(second) != null);

            Assert.Equal(20, Grid(second).Rows.Count);
            // The first instance ran nothing, so its grid has no source.
            Assert.Null(Grid(first));
        }

        [Fact]
        public void QueryBuilder_ConditionOrderAndLimitRunIntoTheGrid()
        {
            var instance = ShowInstance(out _);
            WhenShown<FormQueryBuilder>(qb =>
            {
                // An OR group comes with two leaf conditions whose column defaults to id and whose
                // operator defaults to =, as the expected SQL shows.
                Call(qb, "AddCond", "OR");
                var leaves = Get<Panel>(Get<Panel>(qb, "panelConds").Controls[0], "panel").Controls;
                Get<ComboBox>(leaves[0], "cbbVALUE").Text = "3";
                Get<ComboBox>(leaves[1], "cbbVALUE").Text = "5";
                Get<ComboBox>(qb, "cbbOrderBy").Text = "id";
                Get<CheckBox>(qb, "ckbDESC").Checked = true;
                Get<ComboBox>(qb, "cbbLIMIT").Text = "25";
                Get<Button>(qb, "button1").PerformClick();
            });
            Call(instance, "sELECTToolStripMenuItem_Click", null, EventArgs.Empty);
            Wait(() => Grid(instance) != null);

            Assert.Equal("SELECT * \nFROM \"robot\" \nWHERE ((\"id\"=3) OR (\"id\"=5)) \nORDER BY \"id\" DESC \nLIMIT 25", Get<TextEditorControl>(instance, "queryEdit").Text);
            // Only ids 3 and 5 match, and DESC puts 5 first.
            Assert.Equal(new long[] { 5, 3 }, Grid(instance).Rows.Cast<DataRow>().Select(r => (long)r["id"]));
        }

        [Fact]
        public void QueryBuilder_OkRightAwayRunsTheShownLimit()
        {
            var instance = ShowInstance(out _);
            WhenShown<FormQueryBuilder>(qb => Get<Button>(qb, "button1").PerformClick());
            Call(instance, "sELECTToolStripMenuItem_Click", null, EventArgs.Empty);
            Wait(() => Grid(instance) != null);

            // The limit the builder shows at first is 25, so 25 of the 30 rows come back.
            Assert.Equal(25, Grid(instance).Rows.Count);
        }

        [Fact]
        public void RunQuery_BadQueryShowsErrorAndGridKeepsItsRows()
        {
            var instance = ShowInstance(out var viewer);
            // Runs the instance's first query, SELECT with LIMIT 20, to fill the grid.
            Run(viewer.RunQueryAsync());
            var rows = Grid(instance);
            AnswerPrompts(null);

            Get<TextEditorControl>(instance, "queryEdit").Text = "SELECT * FROM nowhere";
            Run(viewer.RunQueryAsync());

            Assert.Contains(_prompts, p => p.Contains("no such table"));
            // The failed query leaves the grid on the same DataTable object, still holding its 20
            // rows.
            Assert.Same(rows, Grid(instance));
            Assert.Equal(20, rows.Rows.Count);
        }

        [Fact]
        public void WhereText_FollowsTheConditionTree()
        {
            using (var db = new DbConInfo { Host = _dbFile }.CreateEngine())
            {
                // The builder is made directly on an engine, without a viewer.
                var qb = new FormQueryBuilder(db);
                Call(qb, "AddCond", "AND");
                var and = (ConditionView)Get<Panel>(qb, "panelConds").Controls[0];
                Call(and, "AddCond", "OR");
                // The AND group holds three children: the nested OR group and two leaves.
                var children = Get<Panel>(and, "panel").Controls;
                var or = Get<Panel>(children[0], "panel").Controls;
                Get<ComboBox>(or[0], "cbbVALUE").Text = "4";
                Get<ComboBox>(or[1], "cbbVALUE").Text = "3";
                Get<ComboBox>(children[1], "cbbCOND").Text = ">";
                Get<ComboBox>(children[1], "cbbVALUE").Text = "2";
                Get<ComboBox>(children[2], "cbbCOL").Text = "name";
                Get<ComboBox>(children[2], "cbbVALUE").Text = "'R1'";

                Assert.Equal("(((\"id\"=4) OR (\"id\"=3)) AND (\"id\">2) AND (\"name\"='R1'))", qb.GetCondition());

                // Double-clicking a leaf's close label removes that leaf, and the query text is
                // built again without id>2.
                Raise(Get<Label>(children[1], "btCLOSE"), "OnDoubleClick", EventArgs.Empty);
                Assert.Contains("WHERE (((\"id\"=4) OR (\"id\"=3)) AND (\"name\"='R1'))", Get<TextEditorControl>(qb, "queryEdit").Text);
            }
        }

        [Theory]
        [InlineData(SqlDialect.SQLite, "\"robot\"", "SELECT * FROM \"robot\" LIMIT 20")]
        [InlineData(SqlDialect.MySQL, "`robot`", "SELECT * FROM `robot` LIMIT 20")]
        public void Dialect_ListsSchemaQuotesAndLimits(SqlDialect dialect, string quoted, string select)
        {
            var con = dialect == SqlDialect.SQLite ? new DbConInfo { Host = _dbFile } : MariaDb;
            CreateSchema(con);
            using (var db = con.CreateEngine())
            {
                Assert.Equal(new[] { "robot" }, db.GetTables());
                Assert.Equal(new[] { "fast" }, db.GetViews());
                Assert.Equal(new[] { "id", "name", "speed" }, db.GetTableColumns("robot"));
                // A name that contains quotes matches no table, so no columns come back.
                Assert.Empty(db.GetTableColumns("robot' OR '1'='1"));
                Assert.Contains("> 100", db.GetViewSource("fast"));
                // SQLite quotes names with double quotes and MySQL with backticks; the LIMIT query
                // is built the same way for both.
                Assert.Equal(quoted, db.FormatIdentifier("robot"));
                Assert.Equal(select, db.NewQuery().Select("*").From("robot").Limit(20).ToSql());
            }
        }
    }
}
