using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LotusAPI.HW;

namespace WELDEFEN.WorkCellConfigurator.Forms
{
    /// <summary>
    /// Edits a PLC's pin map (the output pin of each input), its input and output addresses and,
    /// when it has them, its memory blocks, in grids of their own; the caller reads the values
    /// back after OK, so Cancel leaves the given ones untouched.
    /// </summary>
    public partial class FormPinMapEditor : Form
    {
        private readonly bool _hasBlocks;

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
            _hasBlocks = blocks != null;
            splitContainer.Panel2Collapsed = !_hasBlocks;
            foreach (var b in blocks ?? new List<IPLC.MemoryBlock>())
            {
                dgvBlocks.Rows.Add(b.Name, b.Device, b.Address, b.Size);
            }
        }

        public PinMap PinMap => new PinMap { Pins = dgvPins.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells[1].Value)).ToList() };

        public string InputAddress => tbInputAddress.Text;

        public string OutputAddress => tbOutputAddress.Text;

        /// <summary>
        /// Null for a PLC without memory blocks.
        /// </summary>
        public List<IPLC.MemoryBlock> Blocks => !_hasBlocks ? null : dgvBlocks.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
            .Select(r => new IPLC.MemoryBlock
            {
                Name = Convert.ToString(r.Cells[0].Value),
                Device = Convert.ToString(r.Cells[1].Value),
                Address = Convert.ToInt32(r.Cells[2].Value),
                Size = Convert.ToInt32(r.Cells[3].Value)
            }).ToList();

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
