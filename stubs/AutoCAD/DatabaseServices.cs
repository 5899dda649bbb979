// Stands in for AutoCAD's .NET API (DatabaseServices): a plain replacement of the members the
// plug-in and its host example call, since AutoCAD itself cannot be had here. A drawing is a text
// file, one entity a line:
//   pline closed|open <colour index> <layer> x,y x,y ...
//   circle x,y <radius> <xdata values...>   (the first XData value is the registered application)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }

    public class Database
    {
        internal readonly List<Entity> Entities = new List<Entity>();

        /// <summary>Reads the drawing from its text file.</summary>
        public Database(string fileName)
        {
            // Reads a text file of entities; AutoCAD's Database constructor reads no file, and a
            // drawing is loaded with ReadDwgFile.
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0)
                    continue;
                if (w[0] == "pline")
                    Entities.Add(new Polyline(w[1] == "closed", new Color(short.Parse(w[2])), w[3], w.Skip(4).Select(ParsePoint).ToArray()));
                else if (w[0] == "circle")
                    Entities.Add(new Circle(ParsePoint(w[1]), ParseNumber(w[2]), w.Skip(3).ToArray()));
                else
                    throw new FormatException("Unknown entity: " + line);
            }
        }

        static double ParseNumber(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

        static Point2d ParsePoint(string s)
        {
            string[] xy = s.Split(',');
            return new Point2d(ParseNumber(xy[0]), ParseNumber(xy[1]));
        }

        public TransactionManager TransactionManager { get { return new TransactionManager(); } }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction() { return new Transaction(); }
    }

    public class Transaction : IDisposable
    {
        /// <summary>
        /// The open mode is ignored and the object is returned as it is, whereas AutoCAD opens it
        /// in the mode that was asked for.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) { return id.Object; }
        /// <summary>
        /// Does nothing here; in AutoCAD, disposing a transaction that was not committed aborts it.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>
    /// Only ForRead exists here; AutoCAD's OpenMode also has ForWrite and ForNotify.
    /// </summary>
    public enum OpenMode { ForRead }

    public struct ObjectId
    {
        internal ObjectId(DBObject obj) { Object = obj; }
        internal DBObject Object { get; }
    }

    public struct TypedValue
    {
        /// <summary>
        /// Carries only the value, always a string from the file; AutoCAD's TypedValue pairs each
        /// value with a DXF group code.
        /// </summary>
        internal TypedValue(object value) { Value = value; }
        public object Value { get; }
    }

    public class ResultBuffer
    {
        readonly TypedValue[] values;
        internal ResultBuffer(TypedValue[] values) { this.values = values; }
        public TypedValue[] AsArray() { return values; }
    }

    public abstract class DBObject
    {
        /// <summary>Null when the object carries no XData.</summary>
        public ResultBuffer XData { get; protected set; }
    }

    public abstract class Entity : DBObject
    {
        public Color Color { get; protected set; }
        public string Layer { get; protected set; }
        internal ObjectId ObjectId { get { return new ObjectId(this); } }

        /// <summary>Whether the entity lies inside or crosses the polygon, touching included.</summary>
        internal abstract bool Crosses(Point2d[] polygon);
    }

    public class Polyline : Entity
    {
        readonly Point2d[] vertices;

        internal Polyline(bool closed, Color color, string layer, Point2d[] vertices)
        {
            Closed = closed;
            Color = color;
            Layer = layer;
            this.vertices = vertices;
        }

        public bool Closed { get; }
        public int NumberOfVertices { get { return vertices.Length; } }
        public Point2d GetPoint2dAt(int index) { return vertices[index]; }
        public Point3d GetPoint3dAt(int index) { return new Point3d(vertices[index].X, vertices[index].Y, 0); }

        /// <summary>The enclosed area (shoelace), an open polyline taken as closed.</summary>
        public double Area
        {
            get
            {
                double sum = 0;
                Point2d o = vertices[0];
                for (int i = 1; i + 1 < vertices.Length; i++)
                    sum += Plane.Cross(o, vertices[i], vertices[i + 1]);
                return Math.Abs(sum) / 2;
            }
        }

        internal override bool Crosses(Point2d[] polygon)
        {
            int edges = Closed ? vertices.Length : vertices.Length - 1;
            return vertices.Any(v => Plane.Inside(v, polygon))
                || Enumerable.Range(0, edges).Any(i => Plane.EdgeCrosses(vertices[i], vertices[(i + 1) % vertices.Length], polygon));
        }
    }

    public class Circle : Entity
    {
        readonly Point2d center;
        readonly double radius;

        internal Circle(Point2d center, double radius, string[] xdata)
        {
            this.center = center;
            this.radius = radius;
            if (xdata.Length > 0)
                XData = new ResultBuffer(xdata.Select(v => new TypedValue(v)).ToArray());
        }

        public Point3d Center { get { return new Point3d(center.X, center.Y, 0); } }

        // The disc counts: its centre inside the polygon, or an edge within the radius.
        internal override bool Crosses(Point2d[] polygon)
        {
            return Plane.Inside(center, polygon)
                || Enumerable.Range(0, polygon.Length).Any(i => Plane.Distance(center, polygon[i], polygon[(i + 1) % polygon.Length]) <= radius);
        }
    }

    /// <summary>Plane geometry for the crossing selection.</summary>
    static class Plane
    {
        const double Tolerance = 1e-10;

        internal static double Cross(Point2d o, Point2d a, Point2d b)
        {
            return (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);
        }

        internal static double Distance(Point2d p, Point2d a, Point2d b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey);
        }

        /// <summary>Inside the polygon or on its boundary.</summary>
        internal static bool Inside(Point2d p, Point2d[] polygon)
        {
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                Point2d a = polygon[j], b = polygon[i];
                if (Distance(p, a, b) <= Tolerance)
                    return true;
                if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < a.X + (p.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>Whether segment ab meets an edge of the polygon, touching included.</summary>
        internal static bool EdgeCrosses(Point2d a, Point2d b, Point2d[] polygon)
        {
            for (int i = 0; i < polygon.Length; i++)
            {
                Point2d c = polygon[i], d = polygon[(i + 1) % polygon.Length];
                if (Cross(a, b, c) * Cross(a, b, d) < 0 && Cross(c, d, a) * Cross(c, d, b) < 0)
                    return true;
                if (Distance(c, a, b) <= Tolerance || Distance(a, c, d) <= Tolerance || Distance(b, c, d) <= Tolerance)
                    return true;
            }
            return false;
        }
    }
}
