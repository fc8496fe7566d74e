// Stand-in for LotusAPI.MV's GObject: a cloud of points and its binary form.
using System.IO;

namespace LotusAPI.MV
{
    public class GObject
    {
        /// <summary>
        /// x, y, z of each point, one after the other.
        /// </summary>
        public float[] Points { get; set; } = new float[0];

        public byte[] Encode()
        {
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write(Points.Length);
                foreach (var p in Points) w.Write(p);
                w.Flush();
                return ms.ToArray();
            }
        }

        public static GObject Decode(byte[] buffer)
        {
            using (var r = new BinaryReader(new MemoryStream(buffer)))
            {
                var points = new float[r.ReadInt32()];
                for (int i = 0; i < points.Length; i++) points[i] = r.ReadSingle();
                return new GObject { Points = points };
            }
        }
    }
}
