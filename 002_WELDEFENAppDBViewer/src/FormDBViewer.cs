using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using LotusAPI;
using WeifenLuo.WinFormsUI.Docking;

namespace WELDEFEN.App.DBViewer
{
    /// <summary>
    /// Main window: each opened connection is a FormDBInstance document in the dock panel.
    /// </summary>
    public partial class FormDBViewer : Form
    {
        /// <summary>
        /// The main window, which the connection panels run their queries through.
        /// </summary>
        public static FormDBViewer Instance { get; private set; }

        public FormDBViewer()
        {
            InitializeComponent();
            Instance = this;
        }

        /// <summary>
        /// Runs the query of the active connection panel; without one, nothing runs. The active
        /// content of the document pane follows tab switches under Mono; ActiveDocument does not.
        /// </summary>
        public async Task RunQueryAsync()
        {
            if (dockPanel.ActiveDocumentPane?.ActiveContent is FormDBInstance instance)
            {
                await instance.RunQueryAsync();
            }
        }

        /// <summary>
        /// Opens FormConnect; on Connect, the chosen connection is shown as a new document. A
        /// connection that fails shows its error.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frm = new FormConnect())
                {
                    if (frm.ShowDialog(this) != DialogResult.OK || frm.ConInfo == null)
                        return;
                    var instance = new FormDBInstance(frm.ConInfo);
                    instance.Text = frm.ConInfo.ToString();
                    instance.Show(dockPanel, DockState.Document);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                Logger.Trace(ex.StackTrace);
                ex.ShowErr();
            }
        }
    }
}
