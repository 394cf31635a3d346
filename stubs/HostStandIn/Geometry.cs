// Stand-in for the CAD host's geometry API (see README): the plain arithmetic the plug-in relies on.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Point3d Origin => new Point3d(0, 0, 0);

        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator +(Point3d a, Vector3d v) => new Point3d(a.X + v.X, a.Y + v.Y, a.Z + v.Z);

        public double DistanceTo(Point3d other) => (this - other).Length;

        public Point3d TransformBy(Matrix3d m) => m.Apply(X, Y, Z);

        public override string ToString() => $"({X},{Y},{Z})";
    }

    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }

        public double X { get; }
        public double Y { get; }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public Vector3d GetNormal() => this * (1 / Length);

        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

        public static Vector3d operator *(Vector3d v, double f) => new Vector3d(v.X * f, v.Y * f, v.Z * f);
        public static Vector3d operator -(Vector3d v) => new Vector3d(-v.X, -v.Y, -v.Z);
    }

    /// <summary>
    /// A 4 by 4 transformation of points, row major, applied to column vectors.
    /// </summary>
    public struct Matrix3d
    {
        private readonly double[,] _m;

        private Matrix3d(double[,] m) { _m = m; }

        private double[,] M => _m ?? Identity._m;

        public static Matrix3d Identity => new Matrix3d(new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } });

        public static Matrix3d Displacement(Vector3d v) =>
            new Matrix3d(new double[,] { { 1, 0, 0, v.X }, { 0, 1, 0, v.Y }, { 0, 0, 1, v.Z }, { 0, 0, 0, 1 } });

        /// <summary>
        /// The plane whose normal is given, with its X axis chosen by the arbitrary axis rule, to
        /// world coordinates. The Z axis gives the identity.
        /// </summary>
        public static Matrix3d PlaneToWorld(Vector3d normal)
        {
            var n = normal.GetNormal();
            var ax = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? Vector3d.YAxis : Vector3d.ZAxis).CrossProduct(n).GetNormal();
            var ay = n.CrossProduct(ax).GetNormal();
            return new Matrix3d(new double[,] { { ax.X, ay.X, n.X, 0 }, { ax.Y, ay.Y, n.Y, 0 }, { ax.Z, ay.Z, n.Z, 0 }, { 0, 0, 0, 1 } });
        }

        /// <summary>
        /// A rotation by angle (radians, counter-clockwise) about the axis through center.
        /// </summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            var u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new Matrix3d(new double[,]
            {
                { t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0 },
                { t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0 },
                { t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0 },
                { 0, 0, 0, 1 }
            });
            return Displacement(center - Point3d.Origin) * r * Displacement(Point3d.Origin - center);
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var m = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        m[i, j] += a.M[i, k] * b.M[k, j];
            return new Matrix3d(m);
        }

        /// <summary>
        /// Gauss-Jordan elimination with partial pivoting.
        /// </summary>
        public Matrix3d Inverse()
        {
            var a = (double[,])M.Clone();
            var inv = (double[,])Identity.M.Clone();
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col])) pivot = row;
                if (Math.Abs(a[pivot, col]) < 1e-15) throw new InvalidOperationException("The matrix cannot be inverted.");
                for (int k = 0; k < 4; k++)
                {
                    (a[col, k], a[pivot, k]) = (a[pivot, k], a[col, k]);
                    (inv[col, k], inv[pivot, k]) = (inv[pivot, k], inv[col, k]);
                }
                double d = a[col, col];
                for (int k = 0; k < 4; k++) { a[col, k] /= d; inv[col, k] /= d; }
                for (int row = 0; row < 4; row++)
                {
                    if (row == col) continue;
                    double f = a[row, col];
                    for (int k = 0; k < 4; k++) { a[row, k] -= f * a[col, k]; inv[row, k] -= f * inv[col, k]; }
                }
            }
            return new Matrix3d(inv);
        }

        internal Point3d Apply(double x, double y, double z) =>
            new Point3d(M[0, 0] * x + M[0, 1] * y + M[0, 2] * z + M[0, 3],
                        M[1, 0] * x + M[1, 1] * y + M[1, 2] * z + M[1, 3],
                        M[2, 0] * x + M[2, 1] * y + M[2, 2] * z + M[2, 3]);
    }

    public class LineSegment3d
    {
        public LineSegment3d(Point3d startPoint, Point3d endPoint) { StartPoint = startPoint; EndPoint = endPoint; }

        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
    }

    /// <summary>
    /// The arc through three points, in plan (the Z of the first point is kept). Sweep is signed:
    /// positive counter-clockwise, from StartPoint through the second point to EndPoint.
    /// </summary>
    public class CircularArc3d
    {
        public CircularArc3d(Point3d startPoint, Point3d pointOnArc, Point3d endPoint)
        {
            double ax = startPoint.X, ay = startPoint.Y, bx = pointOnArc.X, by = pointOnArc.Y, cx = endPoint.X, cy = endPoint.Y;
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            if (Math.Abs(d) < 1e-12) throw new ArgumentException("The three points lie on one line.");
            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
            // The centre takes the first point's Z, so three points at different heights still
            // give a flat arc at that height. The host's CircularArc3d instead builds the arc in
            // the plane through all three points.
            Center = new Point3d((a2 * (by - cy) + b2 * (cy - ay) + c2 * (ay - by)) / d,
                                 (a2 * (cx - bx) + b2 * (ax - cx) + c2 * (bx - ax)) / d, startPoint.Z);
            Radius = Math.Sqrt((ax - Center.X) * (ax - Center.X) + (ay - Center.Y) * (ay - Center.Y));
            StartAngle = Math.Atan2(ay - Center.Y, ax - Center.X);
            double ccwToEnd = CcwAngle(StartAngle, Math.Atan2(cy - Center.Y, cx - Center.X));
            double ccwToMid = CcwAngle(StartAngle, Math.Atan2(by - Center.Y, bx - Center.X));
            Sweep = ccwToMid < ccwToEnd ? ccwToEnd : ccwToEnd - 2 * Math.PI;
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point3d Center { get; }
        public double Radius { get; }
        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
        internal double StartAngle { get; }
        internal double Sweep { get; }

        internal Point3d PointAtAngle(double angle) =>
            new Point3d(Center.X + Radius * Math.Cos(angle), Center.Y + Radius * Math.Sin(angle), Center.Z);

        private static double CcwAngle(double from, double to)
        {
            double a = to - from;
            while (a < 0) a += 2 * Math.PI;
            while (a >= 2 * Math.PI) a -= 2 * Math.PI;
            return a;
        }
    }

    /// <summary>
    /// A plan curve; EvaluatePoint takes a parameter from 0 at the start to 1 at the end.
    /// </summary>
    public abstract class Curve2d
    {
        public abstract Point2d EvaluatePoint(double param);
    }

    public class LineSegment2d : Curve2d
    {
        private readonly Point2d _start, _end;

        public LineSegment2d(Point2d start, Point2d end) { _start = start; _end = end; }

        public override Point2d EvaluatePoint(double param) =>
            new Point2d(_start.X + (_end.X - _start.X) * param, _start.Y + (_end.Y - _start.Y) * param);
    }

    public class CircularArc2d : Curve2d
    {
        private readonly CircularArc3d _arc;

        public CircularArc2d(Point2d start, Point2d pointOnArc, Point2d end)
        {
            _arc = new CircularArc3d(new Point3d(start.X, start.Y, 0), new Point3d(pointOnArc.X, pointOnArc.Y, 0), new Point3d(end.X, end.Y, 0));
        }

        public override Point2d EvaluatePoint(double param)
        {
            var p = _arc.PointAtAngle(_arc.StartAngle + _arc.Sweep * param);
            return new Point2d(p.X, p.Y);
        }
    }
}
