// Stand-in for Abeo.Controls' FlatComboBox: a combo box that draws its items in its list colours.
using System.Drawing;
using System.Windows.Forms;

namespace Abeo.Controls
{
    public class FlatComboBox : ComboBox
    {
        public Color BorderColor { get; set; } = Color.Gray;
        public Color ButtonBackColor { get; set; } = Color.Gray;
        public Color ButtonForeColor { get; set; } = Color.White;
        public Color ItemListBackColor { get; set; } = Color.White;
        public Color ItemListForeColor { get; set; } = Color.Black;
        public Color ItemListSelectedBackColor { get; set; } = Color.SteelBlue;
        public Color ItemListSelectedForeColor { get; set; } = Color.White;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            bool edit = (e.State & DrawItemState.ComboBoxEdit) != 0;
            using (var back = new SolidBrush(edit ? BackColor : selected ? ItemListSelectedBackColor : ItemListBackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds,
                edit ? ForeColor : selected ? ItemListSelectedForeColor : ItemListForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
