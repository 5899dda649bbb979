// Stands in for AutoCAD's .NET API (Geometry and Colors): a plain replacement of the members the
// plug-in calls, since AutoCAD itself cannot be had here.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        // Points are equal within AutoCAD's default tolerance for points, 1e-10.
        public static bool operator ==(Point3d a, Point3d b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz) <= 1e-10;
        }
        public static bool operator !=(Point3d a, Point3d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Point3d && this == (Point3d)obj; }
        public override int GetHashCode() { return 0; }
    }

    public class Point3dCollection : List<Point3d>
    {
    }
}

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>A colour given by its AutoCAD colour index.</summary>
    public class Color
    {
        readonly short colorIndex;
        internal Color(short colorIndex) { this.colorIndex = colorIndex; }

        public static bool operator ==(Color a, Color b) { return a.colorIndex == b.colorIndex; }
        public static bool operator !=(Color a, Color b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Color && this == (Color)obj; }
        public override int GetHashCode() { return colorIndex; }
    }
}
