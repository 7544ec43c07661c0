// Stand-in for the CAD host's Calveren.Plugin API: objects are kept in memory as vertices, extended data and colour; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calveren.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }
    }

    public class CadObject
    {
        public List<Point> Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(IEnumerable<Point> vertices)
        {
            Objects[++lastId] = new CadObject { Vertices = vertices.ToList() };
            return lastId;
        }

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add(Read(ref first, count).SelectMany(id => Objects[id].Vertices));
        }

        public static ulong BoolUnion(ref ulong first, int count)
        {
            var ids = Read(ref first, count);
            var union = Add(ids.SelectMany(id => Objects[id].Vertices));
            foreach (var id in ids) Objects.Remove(id);
            return union;
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double r = angle * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            Objects[id].Vertices = Objects[id].Vertices.Select(p => new Point(p.X * c - p.Y * s, p.X * s + p.Y * c, p.Z)).ToList();
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Objects[id].Vertices = Objects[id].Vertices.Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToList();
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Objects[id].Color = new[] { r, g, b };
        }
    }
}
