/*
 * Shows a point cloud fetched from the scanner chosen in a combo box, and scans again on a
 * WinForms timer. Choosing a scanner replaces the client, which points at that scanner's "/server"
 * address. Each timer tick connects if needed, sends a "Scan" JSON request, decodes the reply
 * buffer into the "Cloud" scene object and renders it. The interval combo sets the timer period
 * and, once a client exists, starts a scan at once.
 */
using LotusAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WELDEFEN.WorkCellConfigurator.Forms
{
    public class FormPointcloudView : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private LotusAPI.Controls.SceneViewer _sv;

        /// <summary>
        /// Stays null until a scanner is chosen, and tick handlers do nothing while it is null.
        /// </summary>
        private LotusAPI.OS.Client _client = null;

        private Timer _tmr;

        /// <summary>
        /// Measures the cycle time that is logged after each successful scan. It starts when a
        /// scanner is chosen and restarts after each logged scan.
        /// </summary>
        private System.Diagnostics.Stopwatch _sw = new System.Diagnostics.Stopwatch();

        private int _seqNo = 0;

        /// <summary>
        /// Stays set across a tick's awaits, so ticks that fire while a scan is pending return
        /// without sending a second request.
        /// </summary>
        private bool _busy = false;

        private System.ComponentModel.IContainer components = null;
        private LotusAPI.Controls.OpenGLView glview;
        private Abeo.Controls.FlatComboBox cbbScanner;
        private Abeo.Controls.FlatComboBox cbbScanInterval;
        private Abeo.Controls.FlatPanel flatPanel1;

        public FormPointcloudView()
        {
            InitializeComponent();
            cbbScanner.Items.AddRange(Global.ScannerInfos.ToArray());
            cbbScanner.SelectedIndexChanged += CbbScanner_SelectedIndexChanged;
            _sv = new LotusAPI.Controls.SceneViewer("ScannerView", glview);
            _sv.Scene.Add("Cloud");
            _sv.Scene["Cloud"].Color = System.Drawing.Color.White;

            _tmr = new Timer();
            // The constructor's last line overwrites this value: setting
            // cbbScanInterval.SelectedIndex to 1 fires its handler, which sets the period to 10000
            // ms.
            _tmr.Interval = 30000;
            _tmr.Tick += _tmr_Tick;
            _tmr.Start();
            FormClosed += (s, e) =>
            {
                _tmr?.Stop();
                _client?.Disconnect();
                _client?.Dispose();
            };
            cbbScanInterval.SelectedIndex = 1;
        }

        private void CbbScanner_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _client?.Disconnect();
                _client?.Dispose();
                // An empty selection makes the cast yield null, so reading Name throws and the
                // catch below logs the error.
                _client = new LotusAPI.OS.Client("ScanClient", (cbbScanner.SelectedItem as WELDEFEN.Common.WorkCell.ScannerInfo).Name + "/server");
                _sw.Start();
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.Message);
                Logger.Trace(ex.StackTrace);
            }
        }

        private async void _tmr_Tick(object sender, EventArgs e)
        {
            if (_client == null)
                return;

            if (_busy)
                return;

            _busy = true;

            try
            {
                if (!_client.IsConnected)
                    await _client.ConnectAsync(1000);

                var request = new LotusAPI.OS.JsonRequest("Scan");
                var tt = new TicToc();
                var response = await _client.SendAsync(request, 3000);

                if (response == null)
                    throw new System.Exception("No response");

                // A non-OK status is logged and the tick ends without updating the cloud; the
                // finally block still clears _busy.
                if (response.Status != "OK")
                {
                    Logger.Error(response.Status);
                    return;
                }

                _sv.Scene["Cloud"].UpdateObject(LotusAPI.MV.GObject.Decode(response.Data.Buffer));

                _seqNo++;
                Logger.Warn($"Sequence = {_seqNo}, CycleTime = {_sw.ElapsedMilliseconds}, ScanTime = {tt}");
                _sw.Restart();
                this.BeginInvoke(new Action(() => { _sv.Render(); }));
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.Message);
                Logger.Trace(ex.StackTrace);
            }
            finally
            {
                _busy = false;
            }

        }//end of method

        private void cbbScanInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_tmr == null)
                return;

            // Turns the list position into milliseconds. For example, index 2 ("INTERVAL_30s")
            // gives 30000. The four array entries line up with the four combo items.
            _tmr.Interval = new int[] { 5000, 10000, 30000, 60000 }[cbbScanInterval.SelectedIndex];

            if (_client == null)
                return;

            // Scans at once instead of waiting out the new period. The _busy check still drops
            // this call if a scan is already in progress.
            this._tmr_Tick(null, null);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPointcloudView));
            this.glview = new LotusAPI.Controls.OpenGLView();
            this.cbbScanner = new Abeo.Controls.FlatComboBox();
            this.cbbScanInterval = new Abeo.Controls.FlatComboBox();
            this.flatPanel1 = new Abeo.Controls.FlatPanel();
            ((System.ComponentModel.ISupportInitialize)(this.glview)).BeginInit();
            this.flatPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // glview
            // 
            this.glview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glview.DrawFPS = false;
            this.glview.FontDebug = new System.Drawing.Font("Consolas", 8F);
            this.glview.GLBackgroundColor = System.Drawing.Color.FromArgb(0, 43, 54);
            this.glview.Location = new System.Drawing.Point(0, 32);
            this.glview.Margin = new System.Windows.Forms.Padding(5);
            this.glview.Name = "glview";
            this.glview.OpenGLVersion = SharpGL.Version.OpenGLVersion.OpenGL3_2;
            this.glview.RenderContextType = SharpGL.RenderContextType.FBO;
            this.glview.RenderTrigger = SharpGL.RenderTrigger.Manual;
            this.glview.Size = new System.Drawing.Size(568, 413);
            this.glview.TabIndex = 0;
            // 
            // cbbScanner
            // 
            this.cbbScanner.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.cbbScanner.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.cbbScanner.ButtonBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.cbbScanner.ButtonForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.cbbScanner.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbbScanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbbScanner.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbScanner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbScanner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbbScanner.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cbbScanner.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.cbbScanner.ItemListBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.cbbScanner.ItemListForeColor = System.Drawing.Color.FromArgb(146, 161, 161);
            this.cbbScanner.ItemListSelectedBackColor = System.Drawing.Color.FromArgb(0, 141, 212);
            this.cbbScanner.ItemListSelectedForeColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.cbbScanner.Location = new System.Drawing.Point(0, 0);
            this.cbbScanner.Name = "cbbScanner";
            this.cbbScanner.Size = new System.Drawing.Size(395, 30);
            this.cbbScanner.TabIndex = 2;
            // 
            // cbbScanInterval
            // 
            this.cbbScanInterval.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.cbbScanInterval.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.cbbScanInterval.ButtonBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.cbbScanInterval.ButtonForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.cbbScanInterval.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbbScanInterval.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbbScanInterval.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbScanInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbScanInterval.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbbScanInterval.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cbbScanInterval.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.cbbScanInterval.ItemListBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.cbbScanInterval.ItemListForeColor = System.Drawing.Color.FromArgb(146, 161, 161);
            this.cbbScanInterval.ItemListSelectedBackColor = System.Drawing.Color.FromArgb(0, 141, 212);
            this.cbbScanInterval.ItemListSelectedForeColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.cbbScanInterval.Items.AddRange(new object[] {
            "INTERVAL_5s",
            "INTERVAL_10s",
            "INTERVAL_30s",
            "INTERVAL_60s"});
            this.cbbScanInterval.Location = new System.Drawing.Point(395, 0);
            this.cbbScanInterval.Name = "cbbScanInterval";
            this.cbbScanInterval.Size = new System.Drawing.Size(173, 30);
            this.cbbScanInterval.TabIndex = 3;
            this.cbbScanInterval.SelectedIndexChanged += new System.EventHandler(this.cbbScanInterval_SelectedIndexChanged);
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.flatPanel1.Controls.Add(this.cbbScanner);
            this.flatPanel1.Controls.Add(this.cbbScanInterval);
            this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel1.Location = new System.Drawing.Point(0, 0);
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(568, 32);
            this.flatPanel1.TabIndex = 4;
            // 
            // FormPointcloudView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(568, 445);
            this.Controls.Add(this.glview);
            this.Controls.Add(this.flatPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPointcloudView";
            this.Text = "FormPointcloudView";
            ((System.ComponentModel.ISupportInitialize)(this.glview)).EndInit();
            this.flatPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
