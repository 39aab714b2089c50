// Does the host's part: loads the ZT_DB_0 draw method, runs its action on key=value arguments
// and prints what it left in the stand-in drawing.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var arg in args)
            {
                // The limit of 2 keeps any later '=' in the value, so "k=a=b" gives the key "k"
                // and the value "a=b".
                var kv = arg.Split(new[] { '=' }, 2);
                // Values that parse as invariant-culture numbers, such as "x=1.5", go to the
                // number map; anything else, such as "color=#FF8000", stays a string.
                if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double v)) d[kv[0]] = v;
                else s[kv[0]] = kv[1];
            }

            IDrawMethod method = new DrawMethod_ZT_DB_0.DrawMethod_ZT_DB_0();
            var (names, action) = method.DrawMethod();
            Console.WriteLine("draws: " + string.Join(", ", names));
            // The action gets an empty id list and leaves its objects in the static
            // CCreateObject.Drawing, which the loop below reads back.
            action(s, d, new List<ulong>());

            foreach (var o in CCreateObject.Drawing)
            {
                Console.WriteLine($"object {o.Key}: colour {o.Value.R},{o.Value.G},{o.Value.B}");
                foreach (var p in o.Value.Vertices) Console.WriteLine($"  vertex ({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})");
                foreach (var x in o.Value.XData) Console.WriteLine($"  xdata {x.Key} = {x.Value}");
            }
        }
    }
}
