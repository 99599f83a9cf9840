// Stand-in for the MIKE 11 utility res11read.exe, which the tool Res11ReadShell
// (018_EvnoMex/src/FormRes11ReadShell.cs) and the dialog FormRes11ReadPoints_2012
// (011_EvnoMex/src/FormRes11ReadPoints_2012.cs) start as
//     res11read.exe <option> <file>.res11 <output>
// in the folder of the .res11 file. MIKE 11 result files can't be read here: this program reads a
// small text stand-in of a .res11 file, in its own plain layout below, and writes the tables those
// forms parse.
//
// Input: text lines, fields separated by blanks; blank lines and lines starting with '#' are skipped.
//   start <yyyy-MM-dd> <HH:mm:ss>   time of the first step
//   step <seconds>                  time step
//   point <branch> <chainage> <type> <x> <y> [<left> <marker1> <marker3> <right>]
//       a calculation point; type hx: h-point with a cross section, followed by the distances
//       across the branch from the point to the section's left end, marker 1 (both on the left,
//       looking down the branch), marker 3 and right end (both on the right); type h: h-point
//       without a cross section; type q: q-point. The points of a branch are listed in order of
//       chainage: the branch direction at a point is taken from its neighbours on the branch.
//   item <label> <h|q|-> <name>     an item: integer label, where it has values (at the h-points,
//                                   at the q-points, or - one value a step), name (may have blanks)
//   values <label> <v1> ... <vn>    one time step of item <label>: one value for each point of its
//                                   kind, in the order of the point lines (one value for -); the
//                                   k-th values line of an item is step k.
//
// Options (those listed in 018_EvnoMex/src/Res11Read_Common_Options.txt):
//   -xy             the points: X, Y, Branch, Chainage, Type (0 h-point with a cross section,
//                   1 h-point without, 2 q-point), LeftX, LeftY, RightX, RightY (the ends of the
//                   cross section), Marker1X, Marker1Y, Marker3X, Marker3Y; points without a
//                   cross section give their own X, Y there.
//   -Items          the items: Item No (label), Name, Points (h, q or -), D_plus (1 when the item
//                   has values at points, else 0).
//   -someres<file>  the values a step of the rows that <file> selects: a header line, then rows
//                   "<label> <chainage> <branch>" (one point) or "<label>" (every value of the item).
//   -min<label>, -max<label>  the least / greatest value of item <label> at each of its points
//                   (Branch, Chainage; "-" for an item without points) and the first time of it.
// Output: a title line, a blank line, then a fixed-width table, each column right-aligned under its
// header word, header words two spaces apart at least; the -xy header starts with eleven spaces
// and "X" (an X column 12 wide), the -Items header with "  Item No".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Res11Read
{
    static class Program
    {
        class Point { public string Branch, Type; public double Chainage, X, Y; public double[] Widths; }

        class Item
        {
            public int Label;
            public string Kind, Name;
            public List<int> Points = new List<int>();
            public List<double[]> Steps = new List<double[]>();
        }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly string[] Types = { "hx", "h", "q" };
        static DateTime _start;
        static double _step;
        static readonly List<Point> _points = new List<Point>();
        static readonly List<Item> _items = new List<Item>();

        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("Usage: res11read.exe <option> <file>.res11 <output>");
                return 1;
            }
            try
            {
                Read(args[1]);
                string op = args[0], text;
                if (op.Equals("-xy", StringComparison.OrdinalIgnoreCase)) text = Xy(args[1]);
                else if (op.Equals("-Items", StringComparison.OrdinalIgnoreCase)) text = Items(args[1]);
                else if (op.StartsWith("-someres", StringComparison.OrdinalIgnoreCase)) text = Someres(args[1], op.Substring(8));
                else if (op.StartsWith("-min", StringComparison.OrdinalIgnoreCase) ||
                         op.StartsWith("-max", StringComparison.OrdinalIgnoreCase))
                    text = Extremes(args[1], FindItem(op.Substring(4)), op.Substring(1, 3).ToLowerInvariant() == "max");
                else throw new ArgumentException("unknown option " + op);
                File.WriteAllText(args[2], text);
                Console.WriteLine("res11read stand-in: " + op + " " + args[1] + " -> " + args[2]);
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("res11read stand-in: " + e.Message);
                return 1;
            }
        }

        static double Num(string s) => double.Parse(s, Inv);

        static string F(double v) => v.ToString("0.00", Inv);

        static void Read(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0 || f[0].StartsWith("#")) continue;
                switch (f[0].ToLowerInvariant())
                {
                    case "start": _start = DateTime.ParseExact(f[1] + " " + f[2], "yyyy-MM-dd HH:mm:ss", Inv); break;
                    case "step": _step = Num(f[1]); break;
                    case "point":
                        Point p = new Point { Branch = f[1], Chainage = Num(f[2]), Type = f[3].ToLowerInvariant(), X = Num(f[4]), Y = Num(f[5]) };
                        if (Array.IndexOf(Types, p.Type) < 0 || f.Length != (p.Type == "hx" ? 10 : 6))
                            throw new FormatException("point line not recognized: " + line);
                        if (p.Type == "hx") p.Widths = f.Skip(6).Select(Num).ToArray();
                        _points.Add(p);
                        break;
                    case "item":
                        Item it = new Item { Label = int.Parse(f[1]), Kind = f[2].ToLowerInvariant(), Name = string.Join(" ", f, 3, f.Length - 3) };
                        if (it.Kind != "h" && it.Kind != "q" && it.Kind != "-") throw new FormatException("item line not recognized: " + line);
                        _items.Add(it);
                        break;
                    case "values": FindItem(f[1]).Steps.Add(f.Skip(2).Select(Num).ToArray()); break;
                    default: throw new FormatException("line not recognized: " + line);
                }
            }
            foreach (Item it in _items)
            {
                for (int i = 0; i < _points.Count; i++)
                    if (it.Kind == "q" ? _points[i].Type == "q" : it.Kind == "h" && _points[i].Type != "q") it.Points.Add(i);
                if (it.Steps.Count != _items[0].Steps.Count || it.Steps.Any(s => s.Length != Math.Max(1, it.Points.Count)))
                    throw new FormatException("item " + it.Label + ": the values do not fit its points or the time steps");
            }
        }

        static Item FindItem(string label)
        {
            Item it = _items.Find(i => i.Label.ToString(Inv) == label.Trim());
            if (it == null) throw new ArgumentException("no item " + label);
            return it;
        }

        static string Time(int t) => _start.AddSeconds(t * _step).ToString("yyyy-MM-dd HH:mm:ss", Inv);

        // The nearest point on the same branch in direction dir, or the point itself.
        static Point Neighbour(int i, int dir)
        {
            int j = i + dir;
            return (j >= 0 && j < _points.Count && _points[j].Branch == _points[i].Branch) ? _points[j] : _points[i];
        }

        static string Xy(string file)
        {
            var lines = new List<string[]> { new[] { "X", "Y", "Branch", "Chainage", "Type", "LeftX", "LeftY",
                "RightX", "RightY", "Marker1X", "Marker1Y", "Marker3X", "Marker3Y" } };
            for (int i = 0; i < _points.Count; i++)
            {
                Point p = _points[i], a = Neighbour(i, -1), b = Neighbour(i, 1);
                // Unit vector to the left of the branch, at right angles to its direction here.
                double dx = b.X - a.X, dy = b.Y - a.Y, d = Math.Sqrt(dx * dx + dy * dy);
                double nx = d > 0 ? -dy / d : 0, ny = d > 0 ? dx / d : 0;
                double[] w = p.Widths ?? new double[4];
                var row = new List<string> { F(p.X), F(p.Y), p.Branch, F(p.Chainage), Array.IndexOf(Types, p.Type).ToString(Inv) };
                foreach (double s in new[] { w[0], -w[3], w[1], -w[2] })
                {
                    row.Add(F(p.X + s * nx));
                    row.Add(F(p.Y + s * ny));
                }
                lines.Add(row.ToArray());
            }
            return Table("Calculation points of " + file, lines, 12);
        }

        static string Items(string file)
        {
            var lines = new List<string[]> { new[] { "Item No", "Name", "Points", "D_plus" } };
            foreach (Item it in _items)
                lines.Add(new[] { it.Label.ToString(Inv), it.Name, it.Kind, it.Kind == "-" ? "0" : "1" });
            return Table("Items of " + file, lines, 0);
        }

        static string Someres(string file, string selection)
        {
            // Columns: the item and the position of the point among the item's points (0 for an
            // item without points).
            var cols = new List<KeyValuePair<Item, int>>();
            foreach (string line in File.ReadAllLines(selection))
            {
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0 || !int.TryParse(f[0], NumberStyles.Integer, Inv, out int _)) continue; // header
                Item it = FindItem(f[0]);
                int n = cols.Count;
                for (int k = 0; k < Math.Max(1, it.Points.Count); k++)
                    if (f.Length == 1 || (f.Length >= 3 && it.Points.Count > 0 && Math.Abs(_points[it.Points[k]].Chainage - Num(f[1])) < 0.01 &&
                        _points[it.Points[k]].Branch.Equals(f[2], StringComparison.OrdinalIgnoreCase)))
                        cols.Add(new KeyValuePair<Item, int>(it, k));
                if (cols.Count == n) Console.WriteLine("res11read stand-in: item " + f[0] + " has no point at " + line.Trim());
            }
            Func<KeyValuePair<Item, int>, Point> pt = c => c.Key.Points.Count > 0 ? _points[c.Key.Points[c.Value]] : null;
            var lines = new List<string[]>
            {
                new[] { "Item" }.Concat(cols.Select(c => c.Key.Label.ToString(Inv))).ToArray(),
                new[] { "Branch" }.Concat(cols.Select(c => pt(c)?.Branch ?? "-")).ToArray(),
                new[] { "Chainage" }.Concat(cols.Select(c => pt(c) == null ? "-" : F(pt(c).Chainage))).ToArray(),
            };
            for (int t = 0; t < _items[0].Steps.Count; t++)
                lines.Add(new[] { Time(t) }.Concat(cols.Select(c => c.Key.Steps[t][c.Value].ToString("0.000", Inv))).ToArray());
            return Table("Values of the rows selected in " + selection + " from " + file, lines, 0);
        }

        static string Extremes(string file, Item it, bool max)
        {
            var lines = new List<string[]> { new[] { "Branch", "Chainage", max ? "Max" : "Min", "Time" } };
            for (int k = 0; k < Math.Max(1, it.Points.Count); k++)
            {
                int best = 0;
                for (int t = 1; t < it.Steps.Count; t++)
                    if (max ? it.Steps[t][k] > it.Steps[best][k] : it.Steps[t][k] < it.Steps[best][k]) best = t;
                bool pt = it.Points.Count > 0;
                lines.Add(new[] { pt ? _points[it.Points[k]].Branch : "-", pt ? F(_points[it.Points[k]].Chainage) : "-",
                    it.Steps[best][k].ToString("0.000", Inv), Time(best) });
            }
            return Table((max ? "Maximum" : "Minimum") + " of item " + it.Label + " " + it.Name + " in " + file, lines, 0);
        }

        // A title, a blank line and the lines, each column right-aligned to the widest entry plus
        // two spaces (the first column to firstWidth when that is given).
        static string Table(string title, List<string[]> lines, int firstWidth)
        {
            int n = lines[0].Length;
            int[] w = Enumerable.Range(0, n).Select(j => lines.Max(l => l[j].Length) + 2).ToArray();
            if (firstWidth > 0) w[0] = firstWidth;
            var sb = new StringBuilder("res11read stand-in: " + title + Environment.NewLine + Environment.NewLine);
            foreach (string[] l in lines)
                sb.AppendLine(string.Concat(l.Select((s, j) => s.PadLeft(w[j]))));
            return sb.ToString();
        }
    }
}
