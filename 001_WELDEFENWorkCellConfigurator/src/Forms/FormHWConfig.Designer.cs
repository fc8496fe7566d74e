namespace WELDEFEN.WorkCellConfigurator.Forms
{
    partial class FormHWConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHWConfig));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.objlist = new Abeo.Controls.Common.ObjectListControl();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // objlist
            // 
            this.objlist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(44)))));
            this.objlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objlist.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.objlist.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(231)))), ((int)(((byte)(212)))));
            this.objlist.LoadButtonVisible = false;
            this.objlist.Location = new System.Drawing.Point(0, 0);
            this.objlist.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.objlist.Name = "objlist";
            this.objlist.ObjectEditOnDoubleClick = false;
            this.objlist.ObjectType = null;
            this.objlist.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.objlist.Path = "";
            this.objlist.PropertyVisible = true;
            this.objlist.ReloadButtonVisible = true;
            this.objlist.SaveButtonVisible = true;
            this.objlist.SelectedIndex = -1;
            this.objlist.Size = new System.Drawing.Size(761, 491);
            this.objlist.TabIndex = 0;
            this.objlist.Title = "Hardware Editor";
            this.objlist.ItemDoubleClickEvent += new Abeo.Controls.Common.ObjectListControl.ItemDoubleClickEventHandler(this.objlist_ItemDoubleClickEvent);
            this.objlist.SaveEvent += new System.EventHandler(this.objlist_SaveEvent);
            this.objlist.ReloadEvent += new System.EventHandler(this.objlist_ReloadEvent);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "plug.png");
            // 
            // FormHWConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(761, 491);
            this.Controls.Add(this.objlist);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormHWConfig";
            this.Text = "HWConfig";
            this.ResumeLayout(false);

        }

        #endregion

        private Abeo.Controls.Common.ObjectListControl objlist;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList imgList;
    }
}
