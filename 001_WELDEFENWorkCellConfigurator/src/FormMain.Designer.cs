namespace WELDEFEN.WorkCellConfigurator
{
    partial class FormMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hardwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scannerConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.robotConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plcConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.osExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plcBlockViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pointcloudVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockpanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.default_theme = new WeifenLuo.WinFormsUI.Docking.VS2015BlueTheme();
            this.toolstripExtender = new WeifenLuo.WinFormsUI.Docking.VisualStudioToolStripExtender(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.flatStatusBar1 = new Abeo.Controls.ZeroCode.FlatStatusBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btNewWorkCell = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btCameraConfig = new System.Windows.Forms.ToolStripButton();
            this.btRobotConfig = new System.Windows.Forms.ToolStripButton();
            this.btPlcConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btScannerTest = new System.Windows.Forms.ToolStripButton();
            this.btPlcMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.logFileWatcher = new LotusAPI.Utils.LogFileWatcher(this.components);
            this.mainMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.hardwareToolStripMenuItem,
            this.toolToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1039, 30);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 26);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.btNewWorkCell_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.btOpenWorkCell_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.saveToolStripMenuItem.Text = "Save...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.btSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(221, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logViewToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(55, 26);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // logViewToolStripMenuItem
            // 
            this.logViewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("logViewToolStripMenuItem.Image")));
            this.logViewToolStripMenuItem.Name = "logViewToolStripMenuItem";
            this.logViewToolStripMenuItem.Size = new System.Drawing.Size(117, 26);
            this.logViewToolStripMenuItem.Text = "Log";
            this.logViewToolStripMenuItem.Click += new System.EventHandler(this.btLogViewShowHide_Click);
            // 
            // hardwareToolStripMenuItem
            // 
            this.hardwareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scannerConfigToolStripMenuItem,
            this.robotConfigToolStripMenuItem,
            this.plcConfigToolStripMenuItem});
            this.hardwareToolStripMenuItem.Name = "hardwareToolStripMenuItem";
            this.hardwareToolStripMenuItem.Size = new System.Drawing.Size(88, 26);
            this.hardwareToolStripMenuItem.Text = "&Hardware";
            // 
            // scannerConfigToolStripMenuItem
            // 
            this.scannerConfigToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("scannerConfigToolStripMenuItem.Image")));
            this.scannerConfigToolStripMenuItem.Name = "scannerConfigToolStripMenuItem";
            this.scannerConfigToolStripMenuItem.Size = new System.Drawing.Size(190, 26);
            this.scannerConfigToolStripMenuItem.Text = "Scanner config";
            this.scannerConfigToolStripMenuItem.Click += new System.EventHandler(this.btScannerConfig_Click);
            // 
            // robotConfigToolStripMenuItem
            // 
            this.robotConfigToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("robotConfigToolStripMenuItem.Image")));
            this.robotConfigToolStripMenuItem.Name = "robotConfigToolStripMenuItem";
            this.robotConfigToolStripMenuItem.Size = new System.Drawing.Size(190, 26);
            this.robotConfigToolStripMenuItem.Text = "Robot config";
            this.robotConfigToolStripMenuItem.Click += new System.EventHandler(this.btRobotConfig_Click);
            // 
            // plcConfigToolStripMenuItem
            // 
            this.plcConfigToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("plcConfigToolStripMenuItem.Image")));
            this.plcConfigToolStripMenuItem.Name = "plcConfigToolStripMenuItem";
            this.plcConfigToolStripMenuItem.Size = new System.Drawing.Size(190, 26);
            this.plcConfigToolStripMenuItem.Text = "Plc config";
            this.plcConfigToolStripMenuItem.Click += new System.EventHandler(this.btPlcConfig_Click);
            // 
            // toolToolStripMenuItem
            // 
            this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.osExplorerToolStripMenuItem,
            this.plcBlockViewToolStripMenuItem,
            this.pointcloudVToolStripMenuItem});
            this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
            this.toolToolStripMenuItem.Size = new System.Drawing.Size(52, 26);
            this.toolToolStripMenuItem.Text = "&Tool";
            // 
            // osExplorerToolStripMenuItem
            // 
            this.osExplorerToolStripMenuItem.Name = "osExplorerToolStripMenuItem";
            this.osExplorerToolStripMenuItem.Size = new System.Drawing.Size(188, 26);
            this.osExplorerToolStripMenuItem.Text = "Node explorer";
            this.osExplorerToolStripMenuItem.Click += new System.EventHandler(this.btOsExplorer_Click);
            // 
            // plcBlockViewToolStripMenuItem
            // 
            this.plcBlockViewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("plcBlockViewToolStripMenuItem.Image")));
            this.plcBlockViewToolStripMenuItem.Name = "plcBlockViewToolStripMenuItem";
            this.plcBlockViewToolStripMenuItem.Size = new System.Drawing.Size(188, 26);
            this.plcBlockViewToolStripMenuItem.Text = "Plc monitor";
            this.plcBlockViewToolStripMenuItem.Click += new System.EventHandler(this.btPlcMonitor_Click);
            // 
            // pointcloudVToolStripMenuItem
            // 
            this.pointcloudVToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pointcloudVToolStripMenuItem.Image")));
            this.pointcloudVToolStripMenuItem.Name = "pointcloudVToolStripMenuItem";
            this.pointcloudVToolStripMenuItem.Size = new System.Drawing.Size(188, 26);
            this.pointcloudVToolStripMenuItem.Text = "Scanner test";
            this.pointcloudVToolStripMenuItem.Click += new System.EventHandler(this.btScannerTest_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(55, 26);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(133, 26);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // dockpanel
            // 
            this.dockpanel.BackColor = System.Drawing.SystemColors.Control;
            this.dockpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockpanel.DockBackColor = System.Drawing.Color.FromArgb(41, 57, 85);
            this.dockpanel.Location = new System.Drawing.Point(0, 61);
            this.dockpanel.Name = "dockpanel";
            this.dockpanel.Padding = new System.Windows.Forms.Padding(6);
            this.dockpanel.ShowAutoHideContentOnHover = false;
            this.dockpanel.Size = new System.Drawing.Size(1039, 602);
            this.dockpanel.TabIndex = 2;
            this.dockpanel.Theme = this.default_theme;
            // 
            // toolstripExtender
            // 
            this.toolstripExtender.DefaultRenderer = null;
            // 
            // trayIcon
            // 
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Text = "Work Cell Manager";
            this.trayIcon.Visible = true;
            // 
            // flatStatusBar1
            // 
            this.flatStatusBar1.Animate = false;
            this.flatStatusBar1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatStatusBar1.ClockColor = System.Drawing.Color.FromArgb(0, 141, 211);
            this.flatStatusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flatStatusBar1.FixedHeight = 24;
            this.flatStatusBar1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.flatStatusBar1.FontResourceMonitor = new System.Drawing.Font("Consolas", 10F);
            this.flatStatusBar1.FontRTC = new System.Drawing.Font("Segoe UI", 10F);
            this.flatStatusBar1.FontStatus = new System.Drawing.Font("Segoe UI", 12F);
            this.flatStatusBar1.FontVersion = new System.Drawing.Font("Segoe UI", 10F);
            this.flatStatusBar1.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatStatusBar1.FreeColor = System.Drawing.Color.FromArgb(0, 54, 66);
            this.flatStatusBar1.HighUseColor = System.Drawing.Color.FromArgb(229, 59, 39);
            this.flatStatusBar1.Location = new System.Drawing.Point(0, 663);
            this.flatStatusBar1.LowUseColor = System.Drawing.Color.FromArgb(134, 150, 0);
            this.flatStatusBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flatStatusBar1.MediumUseColor = System.Drawing.Color.FromArgb(186, 135, 0);
            this.flatStatusBar1.Name = "flatStatusBar1";
            this.flatStatusBar1.RTCWidth = 256;
            this.flatStatusBar1.ShowRunningGirl = false;
            this.flatStatusBar1.Size = new System.Drawing.Size(1039, 24);
            // 
            // 
            // 
            this.flatStatusBar1.StatusItems.BackColor = System.Drawing.Color.Transparent;
            this.flatStatusBar1.StatusItems.BackColorOFF = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatStatusBar1.StatusItems.BackColorON = System.Drawing.Color.FromArgb(134, 150, 0);
            this.flatStatusBar1.StatusItems.BorderColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.flatStatusBar1.StatusItems.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatStatusBar1.StatusItems.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatStatusBar1.StatusItems.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatStatusBar1.StatusItems.ForeColorOFF = System.Drawing.Color.FromArgb(147, 161, 161);
            this.flatStatusBar1.StatusItems.ForeColorON = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatStatusBar1.StatusItems.Items = "";
            this.flatStatusBar1.StatusItems.ItemWidth = 0;
            this.flatStatusBar1.StatusItems.Location = new System.Drawing.Point(60, 0);
            this.flatStatusBar1.StatusItems.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.flatStatusBar1.StatusItems.Name = "statusItems";
            this.flatStatusBar1.StatusItems.ShowBorder = true;
            this.flatStatusBar1.StatusItems.Size = new System.Drawing.Size(0, 24);
            this.flatStatusBar1.StatusItems.Style = default(Abeo.Controls.ZeroCode.StatusItemPanel.StyleEnum);
            this.flatStatusBar1.StatusItems.TabIndex = 8;
            this.flatStatusBar1.StripeBackColor = System.Drawing.Color.FromArgb(0, 11, 22);
            this.flatStatusBar1.StripeForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatStatusBar1.StripeInterval = 100;
            this.flatStatusBar1.StripeMotionEnable = false;
            this.flatStatusBar1.StripeWidth = 8;
            this.flatStatusBar1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btNewWorkCell,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.btCameraConfig,
            this.btRobotConfig,
            this.btPlcConfig,
            this.toolStripSeparator2,
            this.btScannerTest,
            this.btPlcMonitor});
            this.toolStrip1.Location = new System.Drawing.Point(0, 30);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1039, 31);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btNewWorkCell
            // 
            this.btNewWorkCell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btNewWorkCell.Image = ((System.Drawing.Image)(resources.GetObject("btNewWorkCell.Image")));
            this.btNewWorkCell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNewWorkCell.Name = "btNewWorkCell";
            this.btNewWorkCell.Size = new System.Drawing.Size(29, 28);
            this.btNewWorkCell.Text = "toolStripButton1";
            this.btNewWorkCell.ToolTipText = "New workcell";
            this.btNewWorkCell.Click += new System.EventHandler(this.btNewWorkCell_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(29, 28);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.ToolTipText = "Open workcell";
            this.toolStripButton2.Click += new System.EventHandler(this.btOpenWorkCell_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(29, 28);
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.ToolTipText = "Save workcell";
            this.toolStripButton3.Click += new System.EventHandler(this.btSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // btCameraConfig
            // 
            this.btCameraConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btCameraConfig.Image = ((System.Drawing.Image)(resources.GetObject("btCameraConfig.Image")));
            this.btCameraConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCameraConfig.Name = "btCameraConfig";
            this.btCameraConfig.Size = new System.Drawing.Size(29, 28);
            this.btCameraConfig.Text = "toolStripButton1";
            this.btCameraConfig.ToolTipText = "Scanner config";
            this.btCameraConfig.Click += new System.EventHandler(this.btScannerConfig_Click);
            // 
            // btRobotConfig
            // 
            this.btRobotConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btRobotConfig.Image = ((System.Drawing.Image)(resources.GetObject("btRobotConfig.Image")));
            this.btRobotConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRobotConfig.Name = "btRobotConfig";
            this.btRobotConfig.Size = new System.Drawing.Size(29, 28);
            this.btRobotConfig.Text = "toolStripButton2";
            this.btRobotConfig.ToolTipText = "Robot config";
            this.btRobotConfig.Click += new System.EventHandler(this.btRobotConfig_Click);
            // 
            // btPlcConfig
            // 
            this.btPlcConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btPlcConfig.Image = ((System.Drawing.Image)(resources.GetObject("btPlcConfig.Image")));
            this.btPlcConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btPlcConfig.Name = "btPlcConfig";
            this.btPlcConfig.Size = new System.Drawing.Size(29, 28);
            this.btPlcConfig.Text = "toolStripButton3";
            this.btPlcConfig.ToolTipText = "Plc config";
            this.btPlcConfig.Click += new System.EventHandler(this.btPlcConfig_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // btScannerTest
            // 
            this.btScannerTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btScannerTest.Image = ((System.Drawing.Image)(resources.GetObject("btScannerTest.Image")));
            this.btScannerTest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btScannerTest.Name = "btScannerTest";
            this.btScannerTest.Size = new System.Drawing.Size(29, 28);
            this.btScannerTest.Text = "toolStripButton1";
            this.btScannerTest.ToolTipText = "Scanner test";
            this.btScannerTest.Click += new System.EventHandler(this.btScannerTest_Click);
            // 
            // btPlcMonitor
            // 
            this.btPlcMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btPlcMonitor.Image = ((System.Drawing.Image)(resources.GetObject("btPlcMonitor.Image")));
            this.btPlcMonitor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btPlcMonitor.Name = "btPlcMonitor";
            this.btPlcMonitor.Size = new System.Drawing.Size(29, 28);
            this.btPlcMonitor.Text = "toolStripButton2";
            this.btPlcMonitor.ToolTipText = "Plc view";
            this.btPlcMonitor.Click += new System.EventHandler(this.btPlcMonitor_Click);
            // 
            // logFileWatcher
            // 
            this.logFileWatcher.Interval = 3600000;
            this.logFileWatcher.LogDirectory = "./Logs/";
            this.logFileWatcher.LogLevel = 255;
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.ClientSize = new System.Drawing.Size(1039, 687);
            this.Controls.Add(this.dockpanel);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.flatStatusBar1);
            this.Controls.Add(this.mainMenu);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenu;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Work Cell Configurator";
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private Abeo.Controls.ZeroCode.FlatStatusBar flatStatusBar1;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockpanel;
        private WeifenLuo.WinFormsUI.Docking.VS2015BlueTheme default_theme;
        private WeifenLuo.WinFormsUI.Docking.VisualStudioToolStripExtender toolstripExtender;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem osExplorerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plcBlockViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pointcloudVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hardwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scannerConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem robotConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plcConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btCameraConfig;
        private System.Windows.Forms.ToolStripButton btRobotConfig;
        private System.Windows.Forms.ToolStripButton btPlcConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btScannerTest;
        private System.Windows.Forms.ToolStripButton btPlcMonitor;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btNewWorkCell;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private LotusAPI.Utils.LogFileWatcher logFileWatcher;
    }
}
