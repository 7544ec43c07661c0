/*
 * Reads key=value parameters from the file named by the first argument, runs the plug-in's draw
 * action with them, then prints every object left in the in-memory CAD store with its vertices,
 * extended data and colour.
 */
using MainFormWithIterface;
using Calveren.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace DrawMethod_BBT_Y_TS_D_N
{
    //宿主的部分：读 key=value 参数文件，运行绘制，打印 CAD 替身中的对象
    class Program
    {
        static void Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var line in File.ReadAllLines(args[0]))
            {
                int i = line.IndexOf('=');
                if (i < 0) continue;
                // Splitting at the first '=' lets a value contain further '=' signs; lines with no
                // '=' are skipped above.
                string key = line.Substring(0, i).Trim(), value = line.Substring(i + 1).Trim();
                // With invariant culture and Float style, "1.5" and "-2e3" become numbers, while
                // "1,5" or "#336699" stay strings; a repeated key keeps its last value.
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) d[key] = number;
                else s[key] = value;
            }
            IDrawMethod plugin = new DrawMethod_BBT_Y_TS_D_N();
            var method = plugin.DrawMethod();
            Console.WriteLine("Method keys: " + string.Join(", ", method.MethodKeys));
            // The id list starts empty.
            method.Draw_Action(s, d, new List<ulong>());
            foreach (var o in CCreateObject.Objects)
            {
                Console.WriteLine($"Object {o.Key}: {o.Value.Vertices.Count} vertices");
                foreach (var p in o.Value.Vertices) Console.WriteLine($"  ({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})");
                foreach (var x in o.Value.XData) Console.WriteLine($"  {x.Key} = {x.Value}");
                Console.WriteLine("  RGB " + string.Join(", ", o.Value.Color));
            }
        }
    }
}
