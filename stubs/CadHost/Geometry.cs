// Stand-in of the CAD host's geometry library: points, vectors, matrices and curves, computed for real.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Tolerance
    {
        public Tolerance(double equalVector, double equalPoint) { EqualVector = equalVector; EqualPoint = equalPoint; }
        public double EqualVector { get; }
        public double EqualPoint { get; }
        public static Tolerance Global => new Tolerance(1e-12, 1e-10);
    }

    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public static Point2d Origin => new Point2d(0, 0);
        public double GetDistanceTo(Point2d p) => (p - this).Length;
        public Vector2d GetVectorTo(Point2d p) => p - this;
        public bool IsEqualTo(Point2d p) => IsEqualTo(p, Tolerance.Global);
        public bool IsEqualTo(Point2d p, Tolerance t) => GetDistanceTo(p) <= t.EqualPoint;
        public Point2d RotateBy(double angle, Point2d center) => Matrix2d.Rotation(angle, center).Apply(this);
        public Point2d Add(Vector2d v) => this + v;
        /// <summary>The point's mirror image across the line.</summary>
        public Point2d Mirror(Line2d line)
        {
            var u = line.Direction.GetNormal();
            var d = this - line.PointOnLine;
            var along = line.PointOnLine + u * d.DotProduct(u);
            return along + (along - this);
        }
        public static Point2d operator +(Point2d p, Vector2d v) => new Point2d(p.X + v.X, p.Y + v.Y);
        public static Point2d operator -(Point2d p, Vector2d v) => new Point2d(p.X - v.X, p.Y - v.Y);
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static bool operator ==(Point2d a, Point2d b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Point2d a, Point2d b) => !(a == b);
        public override bool Equals(object o) => o is Point2d p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
    }

    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public static Vector2d XAxis => new Vector2d(1, 0);
        public double Length => Math.Sqrt(X * X + Y * Y);
        /// <summary>Angle from the X axis, in [0, 2π).</summary>
        public double Angle { get { var a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
        public Vector2d RotateBy(double a) => new Vector2d(X * Math.Cos(a) - Y * Math.Sin(a), X * Math.Sin(a) + Y * Math.Cos(a));
        public Vector2d GetNormal() { var l = Length; return l == 0 ? this : new Vector2d(X / l, Y / l); }
        public Vector2d MultiplyBy(double d) => this * d;
        public double DotProduct(Vector2d v) => X * v.X + Y * v.Y;
        /// <summary>Unsigned angle between the two vectors, in [0, π].</summary>
        public double GetAngleTo(Vector2d v)
        {
            var d = Length * v.Length;
            return d == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(v) / d)));
        }
        public static Vector2d operator +(Vector2d a, Vector2d b) => new Vector2d(a.X + b.X, a.Y + b.Y);
        public static Vector2d operator -(Vector2d a, Vector2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Vector2d operator *(Vector2d a, double d) => new Vector2d(a.X * d, a.Y * d);
        public static Vector2d operator *(double d, Vector2d a) => a * d;
        public static Vector2d operator /(Vector2d a, double d) => new Vector2d(a.X / d, a.Y / d);
        public static bool operator ==(Vector2d a, Vector2d b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Vector2d a, Vector2d b) => !(a == b);
        public override bool Equals(object o) => o is Vector2d v && v == this;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0) { }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public double DistanceTo(Point3d p) => (p - this).Length;
        public Vector3d GetVectorTo(Point3d p) => p - this;
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
        /// <summary>
        /// The plane is ignored in this stub, which just drops Z, unlike the host, which gives the
        /// point's coordinates in the plane's own system.
        /// </summary>
        public Point2d Convert2d(Plane plane) => new Point2d(X, Y);
        public bool IsEqualTo(Point3d p) => IsEqualTo(p, Tolerance.Global);
        public bool IsEqualTo(Point3d p, Tolerance t) => DistanceTo(p) <= t.EqualPoint;
        public Point3d TransformBy(Matrix3d m) => m.Apply(this);
        public double this[int i] => i == 0 ? X : i == 1 ? Y : Z;
        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Point3d a, Point3d b) => !(a == b);
        public override bool Equals(object o) => o is Point3d p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public double LengthSqrd => X * X + Y * Y + Z * Z;
        public Vector3d GetNormal() { var l = Length; return l == 0 ? this : this / l; }
        public Vector3d Negate() => -this;
        public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        /// <summary>
        /// The plane is ignored in this stub, which just drops Z, unlike the host, which gives the
        /// vector's components in the plane's own system.
        /// </summary>
        public Vector2d Convert2d(Plane plane) => new Vector2d(X, Y);
        public bool IsZeroLength() => Length <= Tolerance.Global.EqualVector;
        /// <summary>Unsigned angle between the two vectors, in [0, π].</summary>
        public double GetAngleTo(Vector3d v)
        {
            var d = Length * v.Length;
            return d == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(v) / d)));
        }
        /// <summary>Angle from this vector to v, counter-clockwise about the reference vector, in [0, 2π).</summary>
        public double GetAngleTo(Vector3d v, Vector3d reference)
        {
            var a = GetAngleTo(v);
            return CrossProduct(v).DotProduct(reference) < 0 ? 2 * Math.PI - a : a;
        }
        /// <summary>Angle of the vector's projection on the plane, measured from the X axis, in [0, 2π).</summary>
        public double AngleOnPlane(Plane plane) => new Vector2d(X, Y).Angle;
        public Vector3d RotateBy(double angle, Vector3d axis) => Matrix3d.Rotation(angle, axis, Point3d.Origin).Apply(Point3d.Origin + this) - Point3d.Origin;
        public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
        public static Vector3d operator *(Vector3d a, double d) => new Vector3d(a.X * d, a.Y * d, a.Z * d);
        public static Vector3d operator *(double d, Vector3d a) => a * d;
        public static Vector3d operator /(Vector3d a, double d) => new Vector3d(a.X / d, a.Y / d, a.Z / d);
        public static bool operator ==(Vector3d a, Vector3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);
        public override bool Equals(object o) => o is Vector3d v && v == this;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
    }

    /// <summary>A plane; the stand-in projects on the XY plane.</summary>
    public class Plane
    {
        public Plane() { }
        /// <summary>
        /// The normal is dropped in this stub, unlike the host's Plane, which keeps it as the
        /// plane's normal.
        /// </summary>
        public Plane(Point3d origin, Vector3d normal) { Origin = origin; }
        public Point3d Origin { get; }
    }

    /// <summary>An affine 2D transform: x' = a·x + b·y + c, y' = d·x + e·y + f.</summary>
    public struct Matrix2d
    {
        private readonly double a, b, c, d, e, f;
        private Matrix2d(double a, double b, double c, double d, double e, double f) { this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f; }
        public static Matrix2d Displacement(Vector2d v) => new Matrix2d(1, 0, v.X, 0, 1, v.Y);
        public static Matrix2d Rotation(double angle, Point2d center)
        {
            double cs = Math.Cos(angle), sn = Math.Sin(angle);
            return new Matrix2d(cs, -sn, center.X - cs * center.X + sn * center.Y, sn, cs, center.Y - sn * center.X - cs * center.Y);
        }
        internal Point2d Apply(Point2d p) => new Point2d(a * p.X + b * p.Y + c, d * p.X + e * p.Y + f);
    }

    /// <summary>A 4x4 affine transform (row-major).</summary>
    public struct Matrix3d
    {
        private readonly double[] m;
        private Matrix3d(double[] m) { this.m = m; }
        private double[] M => m ?? new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        public static Matrix3d Identity => new Matrix3d(null);
        public static Matrix3d Displacement(Vector3d v) => new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        public static Matrix3d Scaling(double s, Point3d c) => new Matrix3d(new double[] { s, 0, 0, c.X * (1 - s), 0, s, 0, c.Y * (1 - s), 0, 0, s, c.Z * (1 - s), 0, 0, 0, 1 });
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d c)
        {
            var u = axis.GetNormal();
            double cs = Math.Cos(angle), sn = Math.Sin(angle), t = 1 - cs;
            var r = new double[]
            {
                t * u.X * u.X + cs, t * u.X * u.Y - sn * u.Z, t * u.X * u.Z + sn * u.Y, 0,
                t * u.X * u.Y + sn * u.Z, t * u.Y * u.Y + cs, t * u.Y * u.Z - sn * u.X, 0,
                t * u.X * u.Z - sn * u.Y, t * u.Y * u.Z + sn * u.X, t * u.Z * u.Z + cs, 0,
                0, 0, 0, 1
            };
            return Displacement(c.GetAsVector()) * new Matrix3d(r) * Displacement(-c.GetAsVector());
        }
        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            double[] x = a.M, y = b.M, r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    r[i * 4 + j] = Enumerable.Range(0, 4).Sum(k => x[i * 4 + k] * y[k * 4 + j]);
            return new Matrix3d(r);
        }
        public Matrix3d PreMultiplyBy(Matrix3d left) => left * this;
        /// <summary>The inverse transform (Gauss-Jordan elimination with partial pivoting).</summary>
        public Matrix3d Inverse()
        {
            double[] a = (double[])M.Clone(), r = Identity.M;
            for (int c = 0; c < 4; c++)
            {
                int p = Enumerable.Range(c, 4 - c).OrderByDescending(i => Math.Abs(a[i * 4 + c])).First();
                for (int j = 0; j < 4; j++)
                {
                    (a[c * 4 + j], a[p * 4 + j]) = (a[p * 4 + j], a[c * 4 + j]);
                    (r[c * 4 + j], r[p * 4 + j]) = (r[p * 4 + j], r[c * 4 + j]);
                }
                double d = a[c * 4 + c];
                for (int j = 0; j < 4; j++) { a[c * 4 + j] /= d; r[c * 4 + j] /= d; }
                for (int i = 0; i < 4; i++)
                {
                    if (i == c) continue;
                    double f = a[i * 4 + c];
                    for (int j = 0; j < 4; j++) { a[i * 4 + j] -= f * a[c * 4 + j]; r[i * 4 + j] -= f * r[c * 4 + j]; }
                }
            }
            return new Matrix3d(r);
        }
        internal Point3d Apply(Point3d p)
        {
            var x = M;
            return new Point3d(x[0] * p.X + x[1] * p.Y + x[2] * p.Z + x[3], x[4] * p.X + x[5] * p.Y + x[6] * p.Z + x[7], x[8] * p.X + x[9] * p.Y + x[10] * p.Z + x[11]);
        }
    }

    public class Point2dCollection : Collection<Point2d>
    {
        public Point2dCollection() { }
        public Point2dCollection(Point2d[] points) : base(points.ToList()) { }
        public Point2d[] ToArray() => this.ToList().ToArray();
    }

    public class Point3dCollection : Collection<Point3d>
    {
        public Point3dCollection() { }
        public Point3dCollection(Point3d[] points) : base(points.ToList()) { }
    }

    /// <summary>A 2D polyline through the given points; its parameter runs from 0 at the first point by one per segment.</summary>
    public class PolylineCurve2d
    {
        private readonly Point2d[] points;
        public PolylineCurve2d(Point2dCollection points) { this.points = points.ToArray(); }
        public double StartParameter => 0;
        public double EndParameter => points.Length - 1;
        /// <summary>Signed area (positive counter-clockwise) of the closed figure between the parameters.</summary>
        public double GetArea(double startParam, double endParam, Tolerance tol)
        {
            if (points.Length < 3) throw new ArgumentException("The curve encloses no area.");
            double area = 0;
            for (int i = (int)startParam; i < (int)endParam + 1; i++)
            {
                var a = points[i % points.Length];
                var b = points[(i + 1) % points.Length];
                area += a.X * b.Y - b.X * a.Y;
            }
            return area / 2;
        }
    }
}
