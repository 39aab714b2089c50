// Stand-in for the Mrx CAD's plug-in API (Mrx.Plugin): no solid modelling, only an in-memory
// drawing that keeps each object's vertices, XDATA and colour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class DrawingObject
    {
        public List<Point> Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte R, G, B;
    }

    public static unsafe class CCreateObject
    {
        public static Dictionary<ulong, DrawingObject> Drawing = new Dictionary<ulong, DrawingObject>();
        static ulong lastId;

        static ulong Add(IEnumerable<Point> vertices)
        {
            Drawing[++lastId] = new DrawingObject { Vertices = vertices.ToList() };
            return lastId;
        }

        static T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        static void Map(ulong id, Func<Point, Point> f) => Drawing[id].Vertices = Drawing[id].Vertices.Select(f).ToList();

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(Read(ref first, count));

        public static ulong LoftSolid(ref ulong first, int count) => Add(Read(ref first, count).SelectMany(i => Drawing[i].Vertices));

        public static ulong BoolUnion(ref ulong first, int count)
        {
            var ids = Read(ref first, count);
            ulong id = Add(ids.SelectMany(i => Drawing[i].Vertices));
            foreach (var i in ids) Drawing.Remove(i);
            return id;
        }

        public static void ObjectDelete(ulong id) => Drawing.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle) =>
            Map(id, v => new Point(v.X * Math.Cos(angle) - v.Y * Math.Sin(angle), v.X * Math.Sin(angle) + v.Y * Math.Cos(angle), v.Z));

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Map(id, v => new Point(v.X + to.X - from.X, v.Y + to.Y - from.Y, v.Z + to.Z - from.Z));
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Drawing[id].XData[key] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            var o = CCreateObject.Drawing[id];
            o.R = r; o.G = g; o.B = b;
        }
    }
}
