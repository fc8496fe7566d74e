namespace WELDEFEN.App.DBViewer
{
    partial class FormConnect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConnect));
            this.bt_Connect = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.lb_Connections = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_Host = new System.Windows.Forms.TextBox();
            this.cbb_DbEngine = new System.Windows.Forms.ComboBox();
            this.bt_Remove = new System.Windows.Forms.Button();
            this.bt_Save = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bt_BrowseFile = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_User = new System.Windows.Forms.TextBox();
            this.tb_Pass = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbb_DbName = new System.Windows.Forms.ComboBox();
            this.tb_Comment = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.bt_Add = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_Connect
            // 
            this.bt_Connect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Connect.Location = new System.Drawing.Point(521, 394);
            this.bt_Connect.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.bt_Connect.Name = "bt_Connect";
            this.bt_Connect.Size = new System.Drawing.Size(88, 27);
            this.bt_Connect.TabIndex = 1;
            this.bt_Connect.Text = "Connect";
            this.bt_Connect.UseVisualStyleBackColor = true;
            this.bt_Connect.Click += new System.EventHandler(this.bt_Connect_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Cancel.Location = new System.Drawing.Point(617, 394);
            this.bt_Cancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(88, 27);
            this.bt_Cancel.TabIndex = 1;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // lb_Connections
            // 
            this.lb_Connections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lb_Connections.FormattingEnabled = true;
            this.lb_Connections.IntegralHeight = false;
            this.lb_Connections.ItemHeight = 15;
            this.lb_Connections.Location = new System.Drawing.Point(12, 27);
            this.lb_Connections.Name = "lb_Connections";
            this.lb_Connections.Size = new System.Drawing.Size(222, 361);
            this.lb_Connections.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "Connections";
            // 
            // tb_Host
            // 
            this.tb_Host.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Host.Location = new System.Drawing.Point(303, 56);
            this.tb_Host.Name = "tb_Host";
            this.tb_Host.Size = new System.Drawing.Size(366, 23);
            this.tb_Host.TabIndex = 4;
            // 
            // cbb_DbEngine
            // 
            this.cbb_DbEngine.FormattingEnabled = true;
            this.cbb_DbEngine.Items.AddRange(new object[] {
            "SQLite",
            "MSSQL",
            "MySQL"});
            this.cbb_DbEngine.Location = new System.Drawing.Point(303, 27);
            this.cbb_DbEngine.Name = "cbb_DbEngine";
            this.cbb_DbEngine.Size = new System.Drawing.Size(132, 23);
            this.cbb_DbEngine.TabIndex = 5;
            // 
            // bt_Remove
            // 
            this.bt_Remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_Remove.Location = new System.Drawing.Point(103, 394);
            this.bt_Remove.Name = "bt_Remove";
            this.bt_Remove.Size = new System.Drawing.Size(62, 28);
            this.bt_Remove.TabIndex = 6;
            this.bt_Remove.Text = "Remove";
            this.bt_Remove.UseVisualStyleBackColor = true;
            this.bt_Remove.Click += new System.EventHandler(this.bt_Remove_Click);
            // 
            // bt_Save
            // 
            this.bt_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_Save.Location = new System.Drawing.Point(172, 394);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(62, 28);
            this.bt_Save.TabIndex = 7;
            this.bt_Save.Text = "Save";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(254, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Engine";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(265, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Host";
            // 
            // bt_BrowseFile
            // 
            this.bt_BrowseFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_BrowseFile.Location = new System.Drawing.Point(675, 56);
            this.bt_BrowseFile.Name = "bt_BrowseFile";
            this.bt_BrowseFile.Size = new System.Drawing.Size(30, 23);
            this.bt_BrowseFile.TabIndex = 8;
            this.bt_BrowseFile.Text = "...";
            this.bt_BrowseFile.UseVisualStyleBackColor = true;
            this.bt_BrowseFile.Click += new System.EventHandler(this.bt_BrowseFile_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(267, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "User";
            // 
            // tb_User
            // 
            this.tb_User.Enabled = false;
            this.tb_User.Location = new System.Drawing.Point(303, 95);
            this.tb_User.MaxLength = 64;
            this.tb_User.Name = "tb_User";
            this.tb_User.Size = new System.Drawing.Size(226, 23);
            this.tb_User.TabIndex = 4;
            // 
            // tb_Pass
            // 
            this.tb_Pass.Enabled = false;
            this.tb_Pass.Location = new System.Drawing.Point(303, 124);
            this.tb_Pass.MaxLength = 32;
            this.tb_Pass.Name = "tb_Pass";
            this.tb_Pass.PasswordChar = '*';
            this.tb_Pass.Size = new System.Drawing.Size(226, 23);
            this.tb_Pass.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(240, 127);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 15);
            this.label5.TabIndex = 3;
            this.label5.Text = "Password";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(242, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 15);
            this.label6.TabIndex = 3;
            this.label6.Text = "Database";
            // 
            // cbb_DbName
            // 
            this.cbb_DbName.Enabled = false;
            this.cbb_DbName.FormattingEnabled = true;
            this.cbb_DbName.Items.AddRange(new object[] {
            "SQLite",
            "MsSQL",
            "MySQL"});
            this.cbb_DbName.Location = new System.Drawing.Point(303, 172);
            this.cbb_DbName.Name = "cbb_DbName";
            this.cbb_DbName.Size = new System.Drawing.Size(226, 23);
            this.cbb_DbName.TabIndex = 5;
            this.cbb_DbName.DropDown += new System.EventHandler(this.cbb_DbName_DropDown);
            // 
            // tb_Comment
            // 
            this.tb_Comment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Comment.Location = new System.Drawing.Point(303, 213);
            this.tb_Comment.Multiline = true;
            this.tb_Comment.Name = "tb_Comment";
            this.tb_Comment.Size = new System.Drawing.Size(401, 174);
            this.tb_Comment.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(242, 216);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 15);
            this.label7.TabIndex = 3;
            this.label7.Text = "Comment";
            // 
            // bt_Add
            // 
            this.bt_Add.Location = new System.Drawing.Point(12, 394);
            this.bt_Add.Name = "bt_Add";
            this.bt_Add.Size = new System.Drawing.Size(41, 28);
            this.bt_Add.TabIndex = 10;
            this.bt_Add.Text = "Add";
            this.bt_Add.UseVisualStyleBackColor = true;
            this.bt_Add.Click += new System.EventHandler(this.bt_Add_Click);
            // 
            // FormConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 433);
            this.Controls.Add(this.bt_Add);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tb_Comment);
            this.Controls.Add(this.tb_User);
            this.Controls.Add(this.bt_BrowseFile);
            this.Controls.Add(this.tb_Pass);
            this.Controls.Add(this.bt_Save);
            this.Controls.Add(this.cbb_DbName);
            this.Controls.Add(this.bt_Remove);
            this.Controls.Add(this.cbb_DbEngine);
            this.Controls.Add(this.tb_Host);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lb_Connections);
            this.Controls.Add(this.bt_Connect);
            this.Controls.Add(this.bt_Cancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "FormConnect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormConnect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bt_Connect;
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.ListBox lb_Connections;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_Host;
        private System.Windows.Forms.ComboBox cbb_DbEngine;
        private System.Windows.Forms.Button bt_Remove;
        private System.Windows.Forms.Button bt_Save;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bt_BrowseFile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_User;
        private System.Windows.Forms.TextBox tb_Pass;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbb_DbName;
        private System.Windows.Forms.TextBox tb_Comment;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button bt_Add;
    }
}
