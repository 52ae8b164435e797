// Stand-in for DevExpress PointFloat: a point with float coordinates.
using System.Drawing;

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y) : this()
        {
            X = x;
            Y = y;
        }

        public PointFloat(PointF point) : this(point.X, point.Y) { }

        public float X { get; set; }
        public float Y { get; set; }

        public PointF ToPointF()
        {
            return new PointF(X, Y);
        }

        public static PointFloat Empty
        {
            get { return new PointFloat(0f, 0f); }
        }
    }
}
