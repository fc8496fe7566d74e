namespace WELDEFEN.App.DBViewer
{
    partial class FormDBInstance
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDBInstance));
            this.trv = new System.Windows.Forms.TreeView();
            this.dbicons = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.ctxQuery = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nEWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sELECTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.queryEdit = new ICSharpCode.TextEditor.TextEditorControl();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ctxQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // trv
            // 
            this.trv.Dock = System.Windows.Forms.DockStyle.Left;
            this.trv.ImageIndex = 0;
            this.trv.ImageList = this.dbicons;
            this.trv.Location = new System.Drawing.Point(0, 0);
            this.trv.Name = "trv";
            this.trv.SelectedImageIndex = 0;
            this.trv.Size = new System.Drawing.Size(276, 667);
            this.trv.TabIndex = 0;
            this.trv.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.trv_BeforeCollapse);
            this.trv.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.trv_BeforeExpand);
            this.trv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trv_MouseDown);
            // 
            // dbicons
            // 
            this.dbicons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("dbicons.ImageStream")));
            this.dbicons.TransparentColor = System.Drawing.Color.Transparent;
            this.dbicons.Images.SetKeyName(0, "Table.png");
            this.dbicons.Images.SetKeyName(1, "View.png");
            this.dbicons.Images.SetKeyName(2, "Column.png");
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(276, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 667);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(282, 144);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(990, 6);
            this.splitter2.TabIndex = 2;
            this.splitter2.TabStop = false;
            // 
            // ctxQuery
            // 
            this.ctxQuery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nEWToolStripMenuItem,
            this.sELECTToolStripMenuItem});
            this.ctxQuery.Name = "ctxQuery";
            this.ctxQuery.Size = new System.Drawing.Size(114, 48);
            // 
            // nEWToolStripMenuItem
            // 
            this.nEWToolStripMenuItem.Name = "nEWToolStripMenuItem";
            this.nEWToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.nEWToolStripMenuItem.Text = "Clear";
            this.nEWToolStripMenuItem.Click += new System.EventHandler(this.nEWToolStripMenuItem_Click);
            // 
            // sELECTToolStripMenuItem
            // 
            this.sELECTToolStripMenuItem.Name = "sELECTToolStripMenuItem";
            this.sELECTToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.sELECTToolStripMenuItem.Text = "SELECT";
            this.sELECTToolStripMenuItem.Click += new System.EventHandler(this.sELECTToolStripMenuItem_Click);
            // 
            // queryEdit
            // 
            this.queryEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.queryEdit.ContextMenuStrip = this.ctxQuery;
            this.queryEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.queryEdit.IsReadOnly = false;
            this.queryEdit.Location = new System.Drawing.Point(282, 0);
            this.queryEdit.Name = "queryEdit";
            this.queryEdit.Size = new System.Drawing.Size(990, 144);
            this.queryEdit.TabIndex = 4;
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(282, 150);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(990, 517);
            this.dgv.TabIndex = 5;
            // 
            // FormDBInstance
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1272, 667);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.queryEdit);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.trv);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDBInstance";
            this.Text = "FormDBInstance";
            this.ctxQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView trv;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private ICSharpCode.TextEditor.TextEditorControl queryEdit;
        private System.Windows.Forms.ImageList dbicons;
        private System.Windows.Forms.ContextMenuStrip ctxQuery;
        private System.Windows.Forms.ToolStripMenuItem sELECTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nEWToolStripMenuItem;
        private System.Windows.Forms.DataGridView dgv;
    }
}
