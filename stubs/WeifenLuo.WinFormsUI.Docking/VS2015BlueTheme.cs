// Stand-in for VS2015BlueTheme of the DockPanelSuite.ThemeVS2015 package, which is not served:
// a plain theme that gives DockPanel every part it asks its theme for, with one tab per content.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Plain blue theme: flat tab strips, no captions, no auto-hide strip and no drag indicators.
    /// </summary>
    public class VS2015BlueTheme : ThemeBase
    {
        public VS2015BlueTheme()
        {
            ColorPalette = new DockPanelColorPalette(new PlainPaletteFactory());
            var factory = new PlainFactory();
            Extender.DockPaneStripFactory = factory;
            Extender.DockPaneCaptionFactory = factory;
            Extender.AutoHideStripFactory = factory;
            Extender.AutoHideWindowFactory = factory;
            Extender.DockWindowFactory = factory;
            Extender.DockPaneSplitterControlFactory = factory;
            Extender.WindowSplitterControlFactory = factory;
            Extender.DockOutlineFactory = factory;
            Extender.DockIndicatorFactory = factory;
            Extender.PaneIndicatorFactory = factory;
            Extender.PanelIndicatorFactory = factory;
        }

        private class PlainPaletteFactory : IPaletteFactory
        {
            public void Initialize(DockPanelColorPalette palette)
            {
            }
        }

        private class PlainFactory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new TabStrip(pane);
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new NoCaption(pane);
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new NoAutoHideStrip(panel);
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new DockPanel.AutoHideWindowControl(panel);
            public DockWindow CreateDockWindow(DockPanel panel, DockState state) => new PlainDockWindow(panel, state);
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new SplitterBase();
            public DockOutlineBase CreateDockOutline() => new NoOutline();
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) => new DockPanel.DockDragHandler.DockIndicator(handler);
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => null;
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => null;
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel panel, DockState state) : base(panel, state)
            {
            }
        }

        private class NoCaption : DockPaneCaptionBase
        {
            public NoCaption(DockPane pane) : base(pane)
            {
            }

            protected override int MeasureHeight() => 0;
        }

        private class NoAutoHideStrip : AutoHideStripBase
        {
            public NoAutoHideStrip(DockPanel panel) : base(panel)
            {
                Visible = false;
            }

            protected override int MeasureHeight() => 0;
            protected override IDockContent HitTest(Point point) => null;

            /// <summary>
            /// The strip spans the whole panel and is cut to its edges by a region, which Mono
            /// does not apply to a child window: hidden, it can't cover the docked windows.
            /// </summary>
            protected override void SetVisibleCore(bool value) => base.SetVisibleCore(false);
            protected override Rectangle GetTabBounds(Tab tab) => Rectangle.Empty;
        }

        private class NoOutline : DockOutlineBase
        {
            protected override void OnShow()
            {
            }

            protected override void OnClose()
            {
            }
        }

        /// <summary>
        /// One tab per content, left to right; a click on a tab activates its content.
        /// </summary>
        private class TabStrip : DockPaneStripBase
        {
            private const int TabHeight = 24;
            private const int CloseSize = 10;

            public TabStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                Font = SystemFonts.MenuFont;
            }

            private Rectangle TabRect(int index)
            {
                int x = 0;
                for (int i = 0; i < index; i++) x += TabWidth(i);
                return new Rectangle(x, 0, TabWidth(index), TabHeight);
            }

            private int TabWidth(int index) => TextRenderer.MeasureText(Tabs[index].Content.DockHandler.TabText ?? "", Font).Width + 16 + CloseSize;

            /// <summary>
            /// The close glyph at the right end of a tab.
            /// </summary>
            private Rectangle CloseRect(int index)
            {
                var tab = TabRect(index);
                return new Rectangle(tab.Right - CloseSize - 4, (TabHeight - CloseSize) / 2, CloseSize, CloseSize);
            }

            /// <summary>
            /// A click on the close glyph closes the tab as DockPane.CloseContent does: a content
            /// that hides on close is hidden, not disposed. TryCloseTab is not used: after the
            /// close it selects a tab by index, which fails when closing one content closes
            /// another (the 3D view closes the work cell view).
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                int index = HitTest(e.Location);
                if (e.Button == MouseButtons.Left && index >= 0 && CloseRect(index).Contains(e.Location) && Tabs[index].Content.DockHandler.CloseButton)
                {
                    var handler = Tabs[index].Content.DockHandler;
                    if (handler.HideOnClose) handler.Hide();
                    else handler.Close();
                }
            }

            protected override int MeasureHeight() => TabHeight;

            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (TabRect(i).Contains(point)) return i;
                }
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(index < 0 ? ClientRectangle : TabRect(index)));
                return path;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (Tabs[i] == tab) return TabRect(i);
                }
                return Rectangle.Empty;
            }

            /// <summary>
            /// The tabs or the active content changed: draw the whole strip again.
            /// </summary>
            protected override void OnRefreshChanges()
            {
                base.OnRefreshChanges();
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(Color.FromArgb(41, 57, 85));
                for (int i = 0; i < Tabs.Count; i++)
                {
                    var content = Tabs[i].Content;
                    bool active = DockPane.ActiveContent == content;
                    var rect = TabRect(i);
                    using (var brush = new SolidBrush(active ? Color.FromArgb(255, 242, 157) : Color.FromArgb(77, 96, 130)))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                    }
                    var fore = active ? Color.Black : Color.White;
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, new Rectangle(rect.X, rect.Y, rect.Width - CloseSize - 4, rect.Height), fore);
                    using (var pen = new Pen(fore))
                    {
                        var x = CloseRect(i);
                        e.Graphics.DrawLine(pen, x.Left, x.Top, x.Right, x.Bottom);
                        e.Graphics.DrawLine(pen, x.Left, x.Bottom, x.Right, x.Top);
                    }
                }
            }
        }
    }
}
