// Stand-in for LotusAPI.Controls' OpenGL scene view. A renderer is not rebuilt: the control draws
// the scene's points flat, seen from above, scaled to fit.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LotusAPI.MV;

namespace LotusAPI.Controls
{
    public class SceneObject
    {
        public string Name { get; set; }
        public Color Color { get; set; } = Color.White;

        /// <summary>
        /// Where the object's points are drawn from.
        /// </summary>
        public float[] Position { get; set; } = new float[3];

        public GObject Object { get; private set; } = new GObject();

        public void UpdateObject(GObject obj) => Object = obj;
    }

    public class Scene
    {
        private readonly Dictionary<string, SceneObject> _objects = new Dictionary<string, SceneObject>();

        public SceneObject Add(string name)
        {
            lock (_objects)
            {
                if (!_objects.TryGetValue(name, out var obj)) _objects[name] = obj = new SceneObject { Name = name };
                return obj;
            }
        }

        public void Clear()
        {
            lock (_objects) _objects.Clear();
        }

        public SceneObject this[string name]
        {
            get { lock (_objects) return _objects[name]; }
        }

        public List<SceneObject> Objects
        {
            get { lock (_objects) return _objects.Values.ToList(); }
        }
    }

    public class SceneViewer
    {
        private readonly OpenGLView _view;

        public SceneViewer(string name, OpenGLView view)
        {
            _view = view;
            _view.Scene = Scene;
        }

        public Scene Scene { get; } = new Scene();

        public void Render() => _view.Invalidate();
    }

    public class OpenGLView : Control, ISupportInitialize
    {
        public OpenGLView()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        [Browsable(false)]
        public Scene Scene { get; set; }
        public bool DrawFPS { get; set; }
        public Font FontDebug { get; set; }
        public Color GLBackgroundColor { get; set; } = Color.Black;
        public SharpGL.Version.OpenGLVersion OpenGLVersion { get; set; }
        public SharpGL.RenderContextType RenderContextType { get; set; }
        public SharpGL.RenderTrigger RenderTrigger { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(GLBackgroundColor);
            var objects = Scene?.Objects ?? new List<SceneObject>();
            // Each object's origin, then its points.
            var points = new List<(SceneObject o, PointF p)>();
            foreach (var o in objects)
            {
                points.Add((o, new PointF(o.Position[0], o.Position[1])));
                for (int i = 0; i + 2 < o.Object.Points.Length; i += 3)
                {
                    points.Add((o, new PointF(o.Object.Points[i] + o.Position[0], o.Object.Points[i + 1] + o.Position[1])));
                }
            }
            if (points.Count == 0) return;
            float minX = points.Min(x => x.p.X), maxX = points.Max(x => x.p.X);
            float minY = points.Min(x => x.p.Y), maxY = points.Max(x => x.p.Y);
            float scale = Math.Min((Width - 40) / Math.Max(maxX - minX, 1), (Height - 40) / Math.Max(maxY - minY, 1));
            foreach (var (o, p) in points)
            {
                using (var brush = new SolidBrush(o.Color))
                {
                    e.Graphics.FillRectangle(brush, 20 + (p.X - minX) * scale, Height - 20 - (p.Y - minY) * scale, 2, 2);
                }
            }
            foreach (var o in objects)
            {
                TextRenderer.DrawText(e.Graphics, o.Name, Font, new Point((int)(20 + (o.Position[0] - minX) * scale), (int)(Height - 36 - (o.Position[1] - minY) * scale)), o.Color);
            }
        }
    }
}
