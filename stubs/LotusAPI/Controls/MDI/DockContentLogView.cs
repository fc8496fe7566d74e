// Stand-in for LotusAPI.Controls.MDI's log view: a dock content that lists the logged lines.
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace LotusAPI.Controls.MDI
{
    public class DockContentLogView : DockContent
    {
        private readonly ListBox _lines = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Font = new Font("Consolas", 9F), BackColor = Color.FromArgb(0, 33, 44), ForeColor = Color.FromArgb(239, 231, 212), BorderStyle = BorderStyle.None };

        public DockContentLogView()
        {
            Text = "Log";
            // One view for the program's life: closing only hides it, so it can be shown again.
            HideOnClose = true;
            Controls.Add(_lines);
            Logger.LineLogged += OnLine;
            FormClosed += (s, e) => Logger.LineLogged -= OnLine;
        }

        private void OnLine(string line)
        {
            if (IsDisposed) return;
            if (InvokeRequired && IsHandleCreated) BeginInvoke(new Action(() => Add(line)));
            else if (!InvokeRequired) Add(line);
        }

        private void Add(string line)
        {
            _lines.Items.Add(line);
            _lines.TopIndex = _lines.Items.Count - 1;
        }

        public void Clear() => _lines.Items.Clear();
    }
}
