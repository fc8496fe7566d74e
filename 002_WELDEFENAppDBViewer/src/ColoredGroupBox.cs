/*
 * Draws a group box whose border, title strip and background take the colours set in four public
 * properties instead of the system defaults. OnPaint clears the whole control to BackgroundColor,
 * draws the border with its top edge running through the middle of the title text, then covers
 * that edge with a filled strip behind the title text. The components container is disposed with
 * the control only when disposing is true and it is non-null.
 */
namespace WELDEFEN.App.DBViewer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class ColoredGroupBox : GroupBox
    {
        public Color BorderColor { get; set; } = Color.Black;
        public Color TitleBackColor { get; set; } = Color.White;
        public Color TitleForeColor { get; set; } = Color.Black;
        public Color BackgroundColor { get; set; } = Color.White;

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing first repaints the entire area with BackgroundColor, so the control's
            // inherited BackColor has no visible effect.
            e.Graphics.Clear(BackgroundColor);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            SizeF strSize = e.Graphics.MeasureString(Text, Font);
            // The border starts half a text height down so the title sits on its top line; for a
            // 14-pixel-high title it starts at y = 7 and is Height - 9 tall, and Width - 1 keeps
            // the right edge inside the control.
            Rectangle borderRect = new Rectangle(0, (int)(strSize.Height / 2), Width - 1, Height - (int)(strSize.Height / 2) - 2);
            using (Pen pen = new Pen(BorderColor))
            using (SolidBrush bgBrush = new SolidBrush(TitleBackColor))
            using (SolidBrush textBrush = new SolidBrush(TitleForeColor))
            {
                e.Graphics.DrawRectangle(pen, borderRect);
                // The strip starts 6 pixels in and is 6 pixels wider than the measured text,
                // hiding the border line behind the title.
                e.Graphics.FillRectangle(bgBrush, new RectangleF(6, 0, strSize.Width + 6, strSize.Height));
                TextRenderer.DrawText(e.Graphics
                                      , Text
                                      , Font
                                      , new Point(6, (int)(strSize.Height / 2))
                                      , TitleForeColor, TextFormatFlags.VerticalCenter);
            }
        }
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
