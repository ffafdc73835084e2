using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Storage
{
    /// <summary>
    /// One reading: What[0] is the temperature, What[1] the humidity, NaN where there is no value.
    /// </summary>
    public class Point
    {
        public DateTime When;
        public double[] What;

        public Point()
        {
            When = DateTime.MinValue;
            What = new double[] { double.NaN, double.NaN };
        }
        public Point(DateTime when, double value) : this()
        {
            When = when;
            What[0] = value;
        }
        public Point(DateTime when, double value, double value2) : this(when, value)
        {
            What[1] = value2;
        }

        public double Value { get { return What[0]; } }
        public double Value2 { get { return What[1]; } }
    }

    /// <summary>
    /// The readings of one fridge: files folder/YYYY_MM.DAT, each record one double (seconds since
    /// 2000-01-01) followed by What.Length doubles. Write appends to the month opened by OpenWrite,
    /// so a log crossing a month end sits in the file of its first month until Pack.
    /// </summary>
    public class STORE
    {
        private static readonly DateTime Origin = new DateTime(2000, 1, 1);
        private string folder;
        private BinaryWriter writer;

        public STORE(string folder)
        {
            this.folder = folder;
            writer = null;
        }

        private string FileName(int year, int month)
        {
            return Path.Combine(folder, year.ToString("0000") + "_" + month.ToString("00") + ".DAT");
        }

        public void OpenWrite(int year, int month)
        {
            CloseWrite();
            Directory.CreateDirectory(folder);
            writer = new BinaryWriter(new FileStream(FileName(year, month), FileMode.Append, FileAccess.Write, FileShare.Read));
        }

        public void Write(Point p)
        {
            writer.Write((p.When - Origin).TotalSeconds);
            foreach (double w in p.What)
                writer.Write(w);
        }

        public void CloseWrite()
        {
            if (writer != null)
                writer.Close();
            writer = null;
        }

        private static List<Point> ReadFile(string file)
        {
            List<Point> points = new List<Point>();
            if (!File.Exists(file))
                return points;
            using (BinaryReader reader = new BinaryReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                int size = 8 * (1 + new Point().What.Length);
                // A record cut short at the end of the file is ignored.
                while (reader.BaseStream.Length - reader.BaseStream.Position >= size)
                {
                    Point p = new Point();
                    p.When = Origin.AddSeconds(reader.ReadDouble());
                    for (int w = 0; w < p.What.Length; w++)
                        p.What[w] = reader.ReadDouble();
                    points.Add(p);
                }
            }
            return points;
        }

        private static void WriteFile(string file, List<Point> points)
        {
            using (BinaryWriter w = new BinaryWriter(new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.Read)))
                foreach (Point p in points)
                {
                    w.Write((p.When - Origin).TotalSeconds);
                    foreach (double v in p.What)
                        w.Write(v);
                }
        }

        /// <summary>
        /// The month files of the folder: name YYYY_MM.DAT, with the first day of that month.
        /// </summary>
        private SortedDictionary<DateTime, string> Files()
        {
            SortedDictionary<DateTime, string> files = new SortedDictionary<DateTime, string>();
            if (!Directory.Exists(folder))
                return files;
            foreach (string f in Directory.GetFiles(folder, "*.DAT"))
            {
                string n = Path.GetFileNameWithoutExtension(f);
                int year, month;
                if (n.Length == 7 && n[4] == '_' && int.TryParse(n.Substring(0, 4), out year) && int.TryParse(n.Substring(5, 2), out month) && month >= 1 && month <= 12)
                    files[new DateTime(year, month, 1)] = f;
            }
            return files;
        }

        /// <summary>
        /// In time order; a timestamp stored more than once (a log downloaded twice) is kept once.
        /// </summary>
        private static List<Point> Sorted(IEnumerable<Point> points)
        {
            List<Point> result = new List<Point>();
            foreach (Point p in points.OrderBy(q => q.When))
                if (result.Count == 0 || result[result.Count - 1].When != p.When)
                    result.Add(p);
            return result;
        }

        /// <summary>
        /// The points with from &lt;= When &lt;= to, in time order. The files of the months of the range
        /// are read, and the month before, which holds the end of a log crossing into the range.
        /// </summary>
        public List<Point> Read(DateTime from, DateTime to)
        {
            DateTime first = new DateTime(from.Year, from.Month, 1);
            if (first > DateTime.MinValue)
                first = first.AddMonths(-1);
            List<Point> points = new List<Point>();
            foreach (KeyValuePair<DateTime, string> f in Files())
                if (f.Key >= first && f.Key <= to)
                    points.AddRange(ReadFile(f.Value).Where(p => p.When >= from && p.When <= to));
            return Sorted(points);
        }

        /// <summary>
        /// Removes the readings with When before the date; returns how many were removed.
        /// </summary>
        public long Clean(DateTime before)
        {
            long removed = 0;
            foreach (string f in Files().Values)
            {
                List<Point> points = ReadFile(f);
                List<Point> kept = points.Where(p => p.When >= before).ToList();
                if (kept.Count == points.Count)
                    continue;
                removed += points.Count - kept.Count;
                if (kept.Count == 0)
                    File.Delete(f);
                else
                    WriteFile(f, kept);
            }
            return removed;
        }

        /// <summary>
        /// Rewrites the files so each reading sits in the file of its own month, in time order and
        /// once per timestamp; one line per file goes to the log.
        /// </summary>
        public void Pack(StringBuilder log)
        {
            SortedDictionary<DateTime, string> files = Files();
            List<Point> all = new List<Point>();
            foreach (string f in files.Values)
                all.AddRange(ReadFile(f));
            Dictionary<DateTime, List<Point>> months = new Dictionary<DateTime, List<Point>>();
            foreach (Point p in Sorted(all))
            {
                DateTime m = new DateTime(p.When.Year, p.When.Month, 1);
                if (!months.ContainsKey(m))
                    months[m] = new List<Point>();
                months[m].Add(p);
            }
            foreach (KeyValuePair<DateTime, List<Point>> m in months.OrderBy(k => k.Key))
            {
                string f = FileName(m.Key.Year, m.Key.Month);
                WriteFile(f, m.Value);
                log.AppendLine("\t\t\t" + Path.GetFileName(f) + ": " + m.Value.Count.ToString() + " records");
            }
            // Files left with no reading of their own month go.
            foreach (KeyValuePair<DateTime, string> f in files)
                if (!months.ContainsKey(f.Key))
                    File.Delete(f.Value);
        }
    }

    /// <summary>
    /// Mean kinetic temperature, activation energy in J/mol.
    /// </summary>
    public class MKTC
    {
        private const double R = 8.314472;
        private double activationEnergy;

        public MKTC(double activationEnergy)
        {
            this.activationEnergy = activationEnergy;
        }

        /// <summary>
        /// MKT in °C of the points' Value, NaN skipped; NaN when no value is left.
        /// </summary>
        public double Calculate(List<Point> points)
        {
            double sum = 0;
            int n = 0;
            foreach (Point p in points)
                if (!double.IsNaN(p.Value))
                {
                    sum += Math.Exp(-activationEnergy / (R * (p.Value + 273.15)));
                    n++;
                }
            if (n == 0)
                return double.NaN;
            return (activationEnergy / R) / -Math.Log(sum / n) - 273.15;
        }
    }
}
