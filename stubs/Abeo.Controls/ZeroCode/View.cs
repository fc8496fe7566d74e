// Stand-in for Abeo.Controls.ZeroCode's View: rows of text and of bit boxes, drawn top down.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Abeo.Controls.ZeroCode
{
    public class View : Control
    {
        private const int BitSize = 14;
        private readonly List<List<object>> _rows = new List<List<object>>();
        private int _margin;

        public View()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        private class TextItem
        {
            public string Text;
            public Font Font;
            public Color Color;
        }

        /// <summary>
        /// Starts a new drawing with the given margin.
        /// </summary>
        public void Begin(int margin)
        {
            _margin = margin;
            _rows.Clear();
            _rows.Add(new List<object>());
        }

        public void AddText(string text, Font font, Color color) => _rows[_rows.Count - 1].Add(new TextItem { Text = text, Font = font, Color = color });

        public void NewRow() => _rows.Add(new List<object>());

        /// <summary>
        /// One box per bit, low bit first, filled when set.
        /// </summary>
        public void AddBitField(byte[] data, Font font) => _rows[_rows.Count - 1].Add(data);

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            int y = _margin;
            foreach (var row in _rows)
            {
                int x = _margin, height = BitSize;
                foreach (var item in row)
                {
                    if (item is TextItem t)
                    {
                        var size = TextRenderer.MeasureText(t.Text, t.Font);
                        TextRenderer.DrawText(e.Graphics, t.Text, t.Font, new Point(x, y), t.Color);
                        x += size.Width;
                        height = System.Math.Max(height, size.Height);
                    }
                    else
                    {
                        foreach (var b in (byte[])item)
                        {
                            for (int bit = 0; bit < 8; bit++, x += BitSize + 2)
                            {
                                var box = new Rectangle(x, y, BitSize, BitSize);
                                if ((b >> bit & 1) == 1) e.Graphics.FillRectangle(Brushes.LimeGreen, box);
                                e.Graphics.DrawRectangle(Pens.Gray, box);
                            }
                            x += 6;
                        }
                    }
                }
                y += height + 2;
            }
        }
    }
}
