/*
 * Edits the saved connection list held in DbConInfo.ConnectionList and lets the user pick one to
 * open. lb_Connections holds the same DbConInfo objects, index for index. Selecting an item copies
 * its fields into the editors. Save writes the editors back into that object and persists the
 * list, Add appends a new entry, and Remove deletes the same index from both lists. When the
 * engine is SQLite, Host holds a file path: the user, password and database editors are disabled
 * and the browse button is enabled. The caller reads ConInfo after the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Data;
using LotusAPI.Utils;

namespace WELDEFEN.App.DBViewer
{
    public partial class FormConnect : Form
    {
        /// <summary>
        /// Returns null while nothing is selected.
        /// </summary>
        public DbConInfo ConInfo { get => lb_Connections.SelectedIndex < 0 ? null : (DbConInfo)lb_Connections.Items[lb_Connections.SelectedIndex]; }

        public FormConnect()
        {
            InitializeComponent();

            ReloadList();

            lb_Connections.SelectedIndexChanged += (s, e) =>
            {
                if (lb_Connections.SelectedIndex < 0) return;

                // For SQLite the credential editors are cleared, so they never show values from a
                // previously selected server entry.
                if (ConInfo.Dialect == SqlDialect.SQLite)
                {
                    tb_User.Enabled = false;
                    tb_Pass.Enabled = false;
                    cbb_DbName.Enabled = false;
                    bt_BrowseFile.Enabled = true;
                    tb_Host.Text = ConInfo.Host;
                    tb_User.Text = tb_Pass.Text = cbb_DbName.Text = string.Empty;
                }
                else
                {
                    tb_User.Enabled = true;
                    tb_Pass.Enabled = true;
                    cbb_DbName.Enabled = true;
                    bt_BrowseFile.Enabled = false;
                    tb_Host.Text = ConInfo.Host;
                    tb_User.Text = ConInfo.User;
                    tb_Pass.Text = ConInfo.Password;
                    cbb_DbName.Text = ConInfo.Database;
                }
                cbb_DbEngine.Text = ConInfo.Dialect.ToString();
                tb_Comment.Text = ConInfo.Comment;
            };

            // A double-click acts like pressing Connect.
            lb_Connections.DoubleClick += (s, e) =>
            {
                bt_Connect_Click(null, null);
            };

            // Applies the same enabling rule as the selection handler but leaves the editors' text
            // unchanged.
            cbb_DbEngine.SelectedIndexChanged += (s, e) =>
            {
                if (cbb_DbEngine.Text == "SQLite")
                {
                    tb_User.Enabled = false;
                    tb_Pass.Enabled = false;
                    cbb_DbName.Enabled = false;
                    bt_BrowseFile.Enabled = true;
                }
                else
                {
                    tb_User.Enabled = true;
                    tb_Pass.Enabled = true;
                    cbb_DbName.Enabled = true;
                    bt_BrowseFile.Enabled = false;
                }
            };

            // Selecting the first entry runs the selection handler above, which fills the editors.
            if (lb_Connections.Items.Count > 0)
            {
                lb_Connections.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The stored list is reloaded first, then the ListBox is refilled with those same objects
        /// and the previous selection index is reapplied.
        /// </summary>
        void ReloadList ()
        {
            DbConInfo.LoadConList();

            var index = lb_Connections.SelectedIndex;
            lb_Connections.Items.Clear();
            DbConInfo.ConnectionList.ForEach(x => lb_Connections.Items.Add(x));

            if (index >= 0 || index < lb_Connections.Items.Count)
            {
                lb_Connections.SelectedIndex = index;
            }
            else if (lb_Connections.Items.Count > 0)
            {
                lb_Connections.SelectedIndex = 0;
            }
        }

        private void bt_BrowseFile_Click(object sender, EventArgs e)
        {
            var s = DialogUtils.ShowOpenFileDialog("SQLite Database", "SQLite Database (*.db)|*.db|All Files (*.*)|*.*");
            // An empty path leaves Host unchanged.
            if (s == "") return;
            tb_Host.Text = s;
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {

            if (lb_Connections.SelectedIndex < 0)
            {

            }
            else
            {
                // Engine text that does not parse as a SqlDialect is saved as SQLite.
                if (Enum.TryParse(cbb_DbEngine.Text, out SqlDialect dia))
                {
                    ConInfo.Dialect = dia;
                }
                else
                    ConInfo.Dialect = SqlDialect.SQLite;
                // These assignments change the DbConInfo object that ConnectionList also holds, so
                // SaveConList writes the edits.
                ConInfo.Host = tb_Host.Text;
                ConInfo.User = tb_User.Text;
                ConInfo.Password = tb_Pass.Text;
                ConInfo.Database = cbb_DbName.Text;
                ConInfo.Comment = tb_Comment.Text;

                // Putting the same object back into its slot makes the ListBox redraw its text.
                lb_Connections.Items[lb_Connections.SelectedIndex] = ConInfo;

                DbConInfo.SaveConList();
            }
        }

        private void bt_Remove_Click(object sender, EventArgs e)
        {
            var index = lb_Connections.SelectedIndex;

            if (index < 0)
            {

            }
            else
            {
                if (!DialogUtils.AskForConfirmation("Are you sure you want to delete this connection?"))
                    return;

                // Both lists are cut at the same index so they stay aligned.
                lb_Connections.Items.RemoveAt(index);
                DbConInfo.ConnectionList.RemoveAt(index);
                DbConInfo.SaveConList();
                if (lb_Connections.Items.Count > 0)
                {
                    lb_Connections.SelectedIndex = 0;
                }
            }
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it with that result.
            DialogResult = DialogResult.Cancel;
        }

        private void bt_Connect_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void bt_Add_Click(object sender, EventArgs e)
        {
            DbConInfo c = new DbConInfo();
            
                // If the engine text does not parse, Dialect keeps the new object's default.
                if (Enum.TryParse(cbb_DbEngine.Text, out SqlDialect dia))
                    c.Dialect = dia;
                c.Host = tb_Host.Text;
                c.User = tb_User.Text;
                c.Password = tb_Pass.Text;
                c.Database = cbb_DbName.Text;
                c.Comment = tb_Comment.Text;

            // The new entry goes to the end of both lists and is not selected.
            lb_Connections.Items.Add(c);
            DbConInfo.ConnectionList.Add(c);

            DbConInfo.SaveConList();
        }

        private void cbb_DbName_DropDown(object sender, EventArgs e)
        {
            try
            {
                // The engine is built from the selected saved entry, not from the edited fields.
                // Any failure while listing its databases is reported through ShowErr.
                using (DbEngine db = ConInfo?.CreateEngine())
                {
                    cbb_DbName.Items.Clear();
                    cbb_DbName.Items.AddRange(db.GetDatabases().ToArray());
                }
            }
            catch(Exception ex)
            {
                ex.ShowErr(true);
            }
        }
    }
}
