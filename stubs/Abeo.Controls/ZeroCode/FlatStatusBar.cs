// Stand-in for Abeo.Controls.ZeroCode's status bar: a plain bar with the status items on the left
// and the clock on the right.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Abeo.Controls.ZeroCode
{
    public class StatusItemPanel : Panel
    {
        public enum StyleEnum
        {
            Flat,
            Round
        }

        public Color BackColorOFF { get; set; }
        public Color BackColorON { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColorOFF { get; set; }
        public Color ForeColorON { get; set; }

        /// <summary>
        /// The item names, comma separated.
        /// </summary>
        public string Items { get; set; } = "";
        public int ItemWidth { get; set; }
        public bool ShowBorder { get; set; }
        public StyleEnum Style { get; set; }
    }

    public class FlatStatusBar : Control
    {
        private readonly Timer _clock = new Timer { Interval = 1000 };

        public FlatStatusBar()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Controls.Add(StatusItems);
            _clock.Tick += (s, e) => Invalidate();
            _clock.Start();
        }

        public StatusItemPanel StatusItems { get; } = new StatusItemPanel();
        public bool Animate { get; set; }
        public Color ClockColor { get; set; } = Color.DeepSkyBlue;
        public int FixedHeight { get; set; } = 24;
        public Font FontResourceMonitor { get; set; }
        public Font FontRTC { get; set; }
        public Font FontStatus { get; set; }
        public Font FontVersion { get; set; }
        public Color FreeColor { get; set; }
        public Color HighUseColor { get; set; }
        public Color LowUseColor { get; set; }
        public Color MediumUseColor { get; set; }
        public int RTCWidth { get; set; } = 256;
        public bool ShowRunningGirl { get; set; }
        public Color StripeBackColor { get; set; }
        public Color StripeForeColor { get; set; }
        public int StripeInterval { get; set; }
        public bool StripeMotionEnable { get; set; }
        public int StripeWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            var clock = new Rectangle(Width - RTCWidth, 0, RTCWidth, Height);
            TextRenderer.DrawText(e.Graphics, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), FontRTC ?? Font, clock, ClockColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _clock.Dispose();
            base.Dispose(disposing);
        }
    }
}
