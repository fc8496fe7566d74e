// Stand-in for LotusAPI.HW's robot and scanner drivers. Devices are not rebuilt: a robot whose pose
// is set by hand, and a scanner that makes a cloud of points.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LotusAPI.MV;

namespace LotusAPI.HW
{
    public class RobotPose
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double RX { get; set; }
        public double RY { get; set; }
        public double RZ { get; set; }
    }

    public class RobotSimulator
    {
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public RobotPose Pose { get; set; } = new RobotPose();
    }

    public class ScannerSimulator
    {
        private int _scans;

        /// <summary>
        /// A 64 x 64 grid of points on a wave that moves with each scan.
        /// </summary>
        public GObject Scan()
        {
            _scans++;
            var points = new List<float>();
            for (int i = 0; i < 64; i++)
            {
                for (int j = 0; j < 64; j++)
                {
                    points.Add(i);
                    points.Add(j);
                    points.Add((float)(8 * Math.Sin((i + _scans) / 8.0) * Math.Cos(j / 8.0)));
                }
            }
            return new GObject { Points = points.ToArray() };
        }
    }
}
