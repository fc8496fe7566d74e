namespace WELDEFEN.WorkCellConfigurator.Forms
{
    partial class FormPinMapEditor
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
            this.panelAddress = new System.Windows.Forms.Panel();
            this.lbInputAddress = new System.Windows.Forms.Label();
            this.tbInputAddress = new System.Windows.Forms.TextBox();
            this.lbOutputAddress = new System.Windows.Forms.Label();
            this.tbOutputAddress = new System.Windows.Forms.TextBox();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.dgvPins = new System.Windows.Forms.DataGridView();
            this.colInput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvBlocks = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.panelAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlocks)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAddress
            // 
            this.panelAddress.Controls.Add(this.lbInputAddress);
            this.panelAddress.Controls.Add(this.tbInputAddress);
            this.panelAddress.Controls.Add(this.lbOutputAddress);
            this.panelAddress.Controls.Add(this.tbOutputAddress);
            this.panelAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAddress.Name = "panelAddress";
            this.panelAddress.Size = new System.Drawing.Size(784, 36);
            this.panelAddress.TabIndex = 0;
            // 
            // lbInputAddress
            // 
            this.lbInputAddress.Location = new System.Drawing.Point(8, 9);
            this.lbInputAddress.Name = "lbInputAddress";
            this.lbInputAddress.Size = new System.Drawing.Size(100, 20);
            this.lbInputAddress.Text = "Input address";
            // 
            // tbInputAddress
            // 
            this.tbInputAddress.Location = new System.Drawing.Point(112, 6);
            this.tbInputAddress.Name = "tbInputAddress";
            this.tbInputAddress.Size = new System.Drawing.Size(150, 23);
            this.tbInputAddress.TabIndex = 1;
            // 
            // lbOutputAddress
            // 
            this.lbOutputAddress.Location = new System.Drawing.Point(290, 9);
            this.lbOutputAddress.Name = "lbOutputAddress";
            this.lbOutputAddress.Size = new System.Drawing.Size(110, 20);
            this.lbOutputAddress.Text = "Output address";
            // 
            // tbOutputAddress
            // 
            this.tbOutputAddress.Location = new System.Drawing.Point(404, 6);
            this.tbOutputAddress.Name = "tbOutputAddress";
            this.tbOutputAddress.Size = new System.Drawing.Size(150, 23);
            this.tbOutputAddress.TabIndex = 2;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.dgvPins);
            this.splitContainer.Panel2.Controls.Add(this.dgvBlocks);
            this.splitContainer.Size = new System.Drawing.Size(784, 389);
            this.splitContainer.SplitterDistance = 260;
            this.splitContainer.TabIndex = 3;
            // 
            // dgvPins
            // 
            this.dgvPins.AllowUserToAddRows = false;
            this.dgvPins.AllowUserToDeleteRows = false;
            this.dgvPins.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colInput,
            this.colPin});
            this.dgvPins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPins.Name = "dgvPins";
            this.dgvPins.RowHeadersVisible = false;
            this.dgvPins.TabIndex = 0;
            // 
            // colInput
            // 
            this.colInput.HeaderText = "Input";
            this.colInput.Name = "colInput";
            this.colInput.ReadOnly = true;
            this.colInput.Width = 80;
            // 
            // colPin
            // 
            this.colPin.HeaderText = "Pin";
            this.colPin.Name = "colPin";
            this.colPin.Width = 120;
            // 
            // dgvBlocks
            // 
            this.dgvBlocks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colDevice,
            this.colAddress,
            this.colSize});
            this.dgvBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBlocks.Name = "dgvBlocks";
            this.dgvBlocks.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            // 
            // colDevice
            // 
            this.colDevice.HeaderText = "Device";
            this.colDevice.Name = "colDevice";
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "Address";
            this.colAddress.Name = "colAddress";
            // 
            // colSize
            // 
            this.colSize.HeaderText = "Size";
            this.colSize.Name = "colSize";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btOK);
            this.panelButtons.Controls.Add(this.btCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(784, 40);
            this.panelButtons.TabIndex = 4;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(616, 7);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 27);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(700, 7);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 27);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // FormPinMapEditor
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(784, 465);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelAddress);
            this.Controls.Add(this.panelButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "FormPinMapEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pin map";
            this.panelAddress.ResumeLayout(false);
            this.panelAddress.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlocks)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelAddress;
        private System.Windows.Forms.Label lbInputAddress;
        private System.Windows.Forms.TextBox tbInputAddress;
        private System.Windows.Forms.Label lbOutputAddress;
        private System.Windows.Forms.TextBox tbOutputAddress;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.DataGridView dgvPins;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInput;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPin;
        private System.Windows.Forms.DataGridView dgvBlocks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSize;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
