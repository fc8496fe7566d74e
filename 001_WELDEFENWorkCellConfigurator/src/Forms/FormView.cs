/*
 * Displays live memory blocks published by the PLC chosen in a combo box. Choosing a PLC disposes
 * the previous subscriber and subscribes to that PLC's "/{Name}/data" topic. Each non-empty JSON
 * message is queued onto the form's thread with BeginInvoke. There it rebuilds the view with a
 * text line and a bit field for each block. The subscriber is disposed again when the form closes.
 */
namespace WELDEFEN.WorkCellConfigurator.Forms
{
    using LotusAPI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public class FormView : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Null until a PLC is selected. Only one subscription is held at a time, because each new
        /// selection disposes the old one first.
        /// </summary>
        private LotusAPI.OS.Subscriber_<LotusAPI.Json> _plcsub;

        private System.ComponentModel.IContainer components = null;
        private Abeo.Controls.ZeroCode.View view;
        private Abeo.Controls.FlatPanel flatPanel1;
        private Abeo.Controls.FlatComboBox cbbPLCSub;

        public FormView()
        {
            InitializeComponent();
            this.FormClosed += new FormClosedEventHandler(FormView_FormClosed);
            // This only fills the list. Nothing is subscribed until the user picks an item, which
            // fires cbbPLCSub_SelectedIndexChanged.
            this.cbbPLCSub.Items.AddRange(Global.PlcInfos.ToArray());
        }

        private void FormView_FormClosed(object sender, FormClosedEventArgs e)
        {            
            this._plcsub?.Dispose();
        }

        private void cbbPLCSub_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _plcsub?.Dispose();
                // An empty selection leaves plcinfo null, so building the topic below throws and
                // the outer catch logs it.
                var plcinfo = (this.cbbPLCSub.SelectedItem as WELDEFEN.Common.WorkCell.PlcInfo);
                _plcsub = new LotusAPI.OS.Subscriber_<LotusAPI.Json>("PLCBlockView", $"/{plcinfo.Name}/data");
                _plcsub.SetOnDataReceived(new Action<LotusAPI.Json>((LotusAPI.Json data) =>
                    {
                        try
                        {
                            // Null or JSON-null messages are dropped before anything is queued, so
                            // the view keeps its last content.
                            if (data == null || data.IsNull)
                                return;

                            this.BeginInvoke(new Action(() =>
                            {
                                var keys = data.GetKeys().ToList();
                                this.view.Begin(5);
                                foreach (var key in keys)
                                {
                                    // INPUT and OUTPUT entries are skipped. Every other key must
                                    // hold a MemoryBlock with a "Data" integer array.
                                    if (key == "INPUT" || key == "OUTPUT")
                                        continue;

                                    var block = LotusAPI.JsonUtils.Read<LotusAPI.HW.IPLC.MemoryBlock>(data[key]);                                  
                                    // Each integer is cast to a byte, which in C#'s default
                                    // unchecked context keeps only its low 8 bits; for example,
                                    // 300 becomes 44.
                                    var array = data[key]["Data"].GetInt32Array().Select(x => (byte)x).ToArray();

                                    block.SetData(array);
                                    this.view.AddText($"{block} = [{block.Contents}]", this.Font, System.Drawing.Color.White);
                                    this.view.NewRow();
                                    this.view.AddBitField(array, this.Font);
                                    // The second NewRow leaves an empty row between consecutive
                                    // blocks.
                                    this.view.NewRow();
                                    this.view.NewRow();
                                }
                                this.view.Invalidate();
                            }));
                        }
                        catch (System.Exception ex)
                        {
                            Logger.Error(ex.Message);
                            Logger.Trace(ex.StackTrace);
                        }
                    }));
                // The data callback is registered before Start, so no message arrives without a
                // handler.
                _plcsub.Start();
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.Message);
                Logger.Trace(ex.StackTrace);
            }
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
            this.view = new Abeo.Controls.ZeroCode.View();
            this.flatPanel1 = new Abeo.Controls.FlatPanel();
            this.cbbPLCSub = new Abeo.Controls.FlatComboBox();
            this.flatPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // view
            // 
            this.view.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view.Location = new System.Drawing.Point(0, 32);
            this.view.Name = "view";
            this.view.Size = new System.Drawing.Size(692, 382);
            this.view.TabIndex = 0;
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel1.Controls.Add(this.cbbPLCSub);
            this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel1.Location = new System.Drawing.Point(0, 0);
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(692, 32);
            this.flatPanel1.TabIndex = 1;
            // 
            // cbbPLCSub
            // 
            this.cbbPLCSub.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.cbbPLCSub.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.cbbPLCSub.ButtonBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.cbbPLCSub.ButtonForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.cbbPLCSub.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbbPLCSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbPLCSub.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbPLCSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPLCSub.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbbPLCSub.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cbbPLCSub.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.cbbPLCSub.ItemListBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.cbbPLCSub.ItemListForeColor = System.Drawing.Color.FromArgb(146, 161, 161);
            this.cbbPLCSub.ItemListSelectedBackColor = System.Drawing.Color.FromArgb(0, 141, 212);
            this.cbbPLCSub.ItemListSelectedForeColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.cbbPLCSub.Location = new System.Drawing.Point(0, 0);
            this.cbbPLCSub.Name = "cbbPLCSub";
            this.cbbPLCSub.Size = new System.Drawing.Size(692, 30);
            this.cbbPLCSub.TabIndex = 0;
            this.cbbPLCSub.SelectedIndexChanged += new System.EventHandler(this.cbbPLCSub_SelectedIndexChanged);
            // 
            // FormView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(692, 414);
            this.Controls.Add(this.view);
            this.Controls.Add(this.flatPanel1);
            this.Font = new System.Drawing.Font("Consolas", 12F);
            this.Name = "FormView";
            this.Text = "FormView";
            this.flatPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
