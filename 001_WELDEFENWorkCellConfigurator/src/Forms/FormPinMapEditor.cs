using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LotusAPI.HW;
using Newtonsoft.Json;

namespace WELDEFEN.WorkCellConfigurator.Forms
{
    /// <summary>
    /// Edits a PLC's pin map (the output pin of each input), its input and output addresses and,
    /// when it has them, its memory blocks. The values are read back after OK; Cancel leaves the
    /// given ones untouched.
    /// </summary>
    public partial class FormPinMapEditor : Form
    {
        private readonly BindingList<IPLC.MemoryBlock> _blocks;

        public FormPinMapEditor(string title, int inputCount, string inputAddress, string outputAddress, PinMap pinMap, List<IPLC.MemoryBlock> blocks)
        {
            InitializeComponent();
            Text = title;
            tbInputAddress.Text = inputAddress;
            tbOutputAddress.Text = outputAddress;
            for (int i = 0; i < inputCount; i++)
            {
                dgvPins.Rows.Add(i, pinMap != null && i < pinMap.Pins.Count ? pinMap.Pins[i] : i);
            }
            if (blocks == null)
            {
                splitContainer.Panel2Collapsed = true;
            }
            else
            {
                // The grid edits copies, so Cancel keeps the given blocks as they were.
                _blocks = new BindingList<IPLC.MemoryBlock>(JsonConvert.DeserializeObject<List<IPLC.MemoryBlock>>(JsonConvert.SerializeObject(blocks)));
                dgvBlocks.DataSource = _blocks;
            }
        }

        public PinMap PinMap => new PinMap { Pins = dgvPins.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells[1].Value)).ToList() };

        public string InputAddress => tbInputAddress.Text;

        public string OutputAddress => tbOutputAddress.Text;

        /// <summary>
        /// Null for a PLC without memory blocks.
        /// </summary>
        public List<IPLC.MemoryBlock> Blocks => _blocks?.ToList();

        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
