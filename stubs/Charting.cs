// Stand-in for System.Windows.Forms.DataVisualization.Charting (the .NET Framework chart control),
// whose Mono assembly is a shell that throws. Only what the program uses: a Chart control that
// plainly draws its areas, line/point series (secondary ones against AxisY2), strip lines, titles
// and legend; hit testing, a user cursor and drag-zoom, tooltips, printing and copy via Serializer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum GradientStyle { None, LeftRight, TopBottom }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    [Flags]
    public enum LabelAutoFitStyles { None = 0, IncreaseFont = 1, DecreaseFont = 2 }
    public enum ChartColorPalette { None, Pastel }
    public enum SeriesChartType { Point, Line }
    public enum ChartValueType { Auto, Double, DateTime }
    public enum AxisType { Primary, Secondary }
    public enum BorderSkinStyle { None, Emboss }
    public enum Docking { Top, Right, Bottom, Left }
    public enum LegendStyle { Column, Row, Table }
    public enum MarkerStyle { None, Circle, Star5 }
    public enum DateTimeIntervalType { Auto, Number, Seconds }
    public enum AxisEnabled { Auto, True, False }
    public enum AxisName { X, Y, X2, Y2 }
    public enum ChartElementType { Nothing, Title, PlottingArea, DataPoint, LegendArea }
    [Flags]
    public enum SerializationContents { Default = 1, Data = 2, Appearance = 4, All = 7 }

    /// <summary>
    /// Any number of elements may share a name here, and the name indexer returns the first match.
    /// The real named-element collection throws an ArgumentException when an element whose name is
    /// already in it is added.
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : class
    {
        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (NameOf(item) == name)
                        return item;
                throw new ArgumentException("No chart element named '" + name + "'.");
            }
        }

        private static string NameOf(T item)
        {
            if (item is ChartArea) return ((ChartArea)(object)item).Name;
            if (item is Series) return ((Series)(object)item).Name;
            if (item is Legend) return ((Legend)(object)item).Name;
            if (item is Title) return ((Title)(object)item).Name;
            return null;
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea> { }
    public class SeriesCollection : ChartNamedElementCollection<Series> { }
    public class LegendCollection : ChartNamedElementCollection<Legend> { }
    public class TitleCollection : ChartNamedElementCollection<Title> { }
    public class StripLinesCollection : Collection<StripLine> { }

    public class LabelStyle
    {
        public Font Font { get; set; }
        public string Format { get; set; } = "";
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    /// <summary>
    /// These colors are stored and copied by the serializer, but no scroll bar is ever drawn here,
    /// even while an axis is zoomed. The real axis shows a scroll bar along the plot while its view
    /// is zoomed.
    /// </summary>
    public class AxisScrollBar
    {
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color LineColor { get; set; }
    }

    /// <summary>The zoomed part of an axis; earlier views are kept so ZoomReset can step back.</summary>
    public class AxisScaleView
    {
        private readonly Stack<double[]> views = new Stack<double[]>();
        internal Axis Axis;
        internal Chart Chart; // set by Chart.LayoutArea, so ZoomReset can redraw it

        public double Position { get; set; } = double.NaN;
        public double Size { get; set; } = double.NaN;
        public bool IsZoomed { get { return !double.IsNaN(Size); } }

        /// <summary>
        /// In this stub this is internal, so only the mouse drag in Chart can zoom. The real
        /// AxisScaleView also offers public Zoom overloads that program code can call.
        /// </summary>
        internal void Zoom(double from, double to)
        {
            views.Push(new double[] { Position, Size });
            Position = from;
            Size = to - from;
        }

        /// <summary>Undoes the given number of zooms; 0 undoes them all.</summary>
        public void ZoomReset(int numberOfViews)
        {
            if (views.Count == 0)
                return;
            double[] v = views.Peek();
            for (int i = 0; views.Count > 0 && (numberOfViews <= 0 || i < numberOfViews); i++)
                v = views.Pop();
            Position = v[0];
            Size = v[1];
            Chart.Invalidate();
        }
    }

    public class Axis
    {
        public Axis(AxisName name)
        {
            AxisName = name;
            ScaleView.Axis = this;
        }

        public AxisName AxisName { get; private set; }
        public AxisEnabled Enabled { get; set; }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public bool IsStartedFromZero { get; set; } = true;
        /// <summary>
        /// In this stub this value is never read, so labels always keep their font. The real axis
        /// grows or shrinks label fonts under these flags while label auto-fit is on.
        /// </summary>
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public StripLinesCollection StripLines { get; } = new StripLinesCollection();
    }

    public class Cursor
    {
        public double Position { get; set; } = double.NaN;
        /// <summary>
        /// In this stub Interval is never read: a click puts the cursor at the exact value under
        /// the mouse. The real cursor snaps its position to multiples of Interval.
        /// </summary>
        public double Interval { get; set; } = 1;
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color LineColor { get; set; } = Color.Red;
        public Color SelectionColor { get; set; } = Color.LightGray;
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis(AxisName.X);
        public Axis AxisX2 { get; } = new Axis(AxisName.X2);
        public Axis AxisY { get; } = new Axis(AxisName.Y);
        public Axis AxisY2 { get; } = new Axis(AxisName.Y2);
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public ChartDashStyle BorderDashStyle { get; set; }
        /// <summary>
        /// No shadow is drawn here for this offset, nor for the ShadowOffset of Series and Legend.
        /// The real control draws a shadow shifted by this many pixels.
        /// </summary>
        public int ShadowOffset { get; set; }

        // Set by Chart.Layout: where the plot is and what it shows.
        internal RectangleF PlotRect;
        internal double XMin, XMax, YMin, YMax, Y2Min, Y2Max;
        internal bool XIsDate, ShowX, ShowY, ShowY2;
    }

    public class StripLine
    {
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public double StripWidth { get; set; }
        public DateTimeIntervalType StripWidthType { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public string ToolTip { get; set; } = "";
    }

    public class DataPoint
    {
        internal DataPoint() : this(0, 0) { }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public string ToolTip { get; set; } = "";
        /// <summary>
        /// The default here is Point. In the real Series the default ChartType is Column, so code
        /// that leaves ChartType unset draws differently in the two.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Point;
        public AxisType YAxisType { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public int ShadowOffset { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color MarkerColor { get; set; }
        public Color MarkerBorderColor { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class LegendItem
    {
        public string Name { get; set; }
        public Color Color { get; set; }
    }

    public class LegendItemsCollection : Collection<LegendItem>
    {
        public int Add(Color color, string text)
        {
            Add(new LegendItem { Color = color, Name = text });
            return Count - 1;
        }
    }

    public class Legend
    {
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int ShadowOffset { get; set; }
        public StringAlignment Alignment { get; set; }
        public int AutoFitMinFontSize { get; set; } = 7;
        public Docking Docking { get; set; } = Docking.Right;
        public LegendStyle LegendStyle { get; set; } = LegendStyle.Table;
        public LegendItemsCollection CustomItems { get; } = new LegendItemsCollection();
    }

    public class Title
    {
        public Title() { }
        public Title(string text) { Text = text; }

        public string Name { get; set; }
        public string Text { get; set; } = "";
    }

    public class BorderSkin
    {
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color PageColor { get; set; } = Color.White;
        public BorderSkinStyle SkinStyle { get; set; }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public Series Series { get; set; }
        public int PointIndex { get; set; } = -1;
    }

    public class ToolTipEventArgs : EventArgs
    {
        public ToolTipEventArgs(int x, int y, string text, HitTestResult result)
        {
            X = x;
            Y = y;
            Text = text;
            HitTestResult = result;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public string Text { get; set; }
        public HitTestResult HitTestResult { get; private set; }
    }

    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs(Axis axis, double newPosition)
        {
            Axis = axis;
            NewPosition = newPosition;
        }

        public Axis Axis { get; private set; }
        public double NewPosition { get; private set; }
    }

    /// <summary>
    /// Copies a chart through a stream: the chart's own look, then its areas (axes, strip lines,
    /// cursors), series with their points, legends and titles, property by property. The program
    /// only asks for SerializationContents.All, so everything is always written.
    /// </summary>
    public class ChartSerializer
    {
        private static readonly string[] ChartProperties = { "BackColor", "BackSecondaryColor", "BackGradientStyle",
            "BorderlineColor", "BorderlineDashStyle", "Palette", "BorderSkin", "ChartAreas", "Series", "Legends", "Titles" };
        private readonly Chart chart;

        internal ChartSerializer(Chart chart) { this.chart = chart; }

        public SerializationContents Content { get; set; } = SerializationContents.Default;

        public void Save(Stream stream)
        {
            // The stream holds raw property values in the order this stub reads them back, not the
            // XML the real ChartSerializer writes by default. A stream saved by one can therefore
            // not be loaded by the other.
            BinaryWriter w = new BinaryWriter(stream);
            foreach (string name in ChartProperties)
                WriteProperty(w, chart, typeof(Chart).GetProperty(name));
            w.Flush();
        }

        public void Load(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);
            foreach (string name in ChartProperties)
                ReadProperty(r, chart, typeof(Chart).GetProperty(name));
            chart.Invalidate();
        }

        private static PropertyInfo[] PropertiesOf(object o)
        {
            PropertyInfo[] p = o.GetType().GetProperties();
            Array.Sort(p, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            return p;
        }

        private static bool IsElement(Type t)
        {
            return t.IsClass && t.Namespace == typeof(Chart).Namespace;
        }

        private static void WriteObject(BinaryWriter w, object o)
        {
            foreach (PropertyInfo p in PropertiesOf(o))
                WriteProperty(w, o, p);
        }

        private static void WriteProperty(BinaryWriter w, object o, PropertyInfo p)
        {
            if (p.GetIndexParameters().Length > 0)
                return;
            object v = p.GetValue(o, null);
            if (p.GetSetMethod() != null)
                WriteValue(w, p.PropertyType, v);
            else if (v is IList) {
                w.Write(((IList)v).Count);
                foreach (object item in (IList)v)
                    WriteObject(w, item);
            } else if (IsElement(p.PropertyType))
                WriteObject(w, v);
        }

        private static void ReadProperty(BinaryReader r, object o, PropertyInfo p)
        {
            if (p.GetIndexParameters().Length > 0)
                return;
            object v = p.GetValue(o, null);
            if (p.GetSetMethod() != null)
                p.SetValue(o, ReadValue(r, p.PropertyType), null);
            else if (v is IList) {
                IList list = (IList)v;
                Type t = v.GetType();
                while (!(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Collection<>)))
                    t = t.BaseType;
                list.Clear();
                for (int n = r.ReadInt32(); n > 0; n--) {
                    object item = Activator.CreateInstance(t.GetGenericArguments()[0], true);
                    foreach (PropertyInfo ip in PropertiesOf(item))
                        ReadProperty(r, item, ip);
                    list.Add(item);
                }
            } else if (IsElement(p.PropertyType))
                foreach (PropertyInfo ip in PropertiesOf(v))
                    ReadProperty(r, v, ip);
        }

        private static void WriteValue(BinaryWriter w, Type t, object v)
        {
            if (t == typeof(string)) {
                w.Write(v != null);
                if (v != null) w.Write((string)v);
            } else if (t.IsEnum) w.Write(Convert.ToInt32(v));
            else if (t == typeof(int)) w.Write((int)v);
            else if (t == typeof(double)) w.Write((double)v);
            else if (t == typeof(bool)) w.Write((bool)v);
            else if (t == typeof(Color)) {
                w.Write(((Color)v).IsEmpty);
                w.Write(((Color)v).ToArgb());
            } else if (t == typeof(Font)) {
                Font f = (Font)v;
                w.Write(f != null);
                if (f != null) {
                    w.Write(f.FontFamily.Name);
                    w.Write(f.Size);
                    w.Write((int)f.Style);
                    w.Write((int)f.Unit);
                }
            } else if (t == typeof(double[])) {
                w.Write(((double[])v).Length);
                foreach (double d in (double[])v)
                    w.Write(d);
            } else
                throw new NotSupportedException(t.Name);
        }

        private static object ReadValue(BinaryReader r, Type t)
        {
            if (t == typeof(string)) return r.ReadBoolean() ? r.ReadString() : null;
            if (t.IsEnum) return Enum.ToObject(t, r.ReadInt32());
            if (t == typeof(int)) return r.ReadInt32();
            if (t == typeof(double)) return r.ReadDouble();
            if (t == typeof(bool)) return r.ReadBoolean();
            if (t == typeof(Color)) {
                bool empty = r.ReadBoolean();
                int argb = r.ReadInt32();
                return empty ? Color.Empty : Color.FromArgb(argb);
            }
            if (t == typeof(Font)) {
                if (!r.ReadBoolean())
                    return null;
                string family = r.ReadString();
                float size = r.ReadSingle();
                FontStyle style = (FontStyle)r.ReadInt32();
                return new Font(family, size, style, (GraphicsUnit)r.ReadInt32());
            }
            if (t == typeof(double[])) {
                double[] d = new double[r.ReadInt32()];
                for (int i = 0; i < d.Length; i++)
                    d[i] = r.ReadDouble();
                return d;
            }
            throw new NotSupportedException(t.Name);
        }
    }

    public class PrintingManager
    {
        private readonly Chart chart;

        internal PrintingManager(Chart chart) { this.chart = chart; }

        /// <summary>
        /// Draws the chart into the given rectangle of a page (or any Graphics) as a picture at the
        /// device's resolution (up to 300 dpi): a printer Graphics of Mono places and sizes text in
        /// points whatever its PageUnit, so labels drawn on it directly would not meet the lines.
        /// </summary>
        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            float scale = Math.Min(3, Math.Max(1, graphics.DpiX / 100));
            using (Bitmap b = new Bitmap(Math.Max(1, (int)(position.Width * scale)), Math.Max(1, (int)(position.Height * scale)))) {
                using (Graphics g = Graphics.FromImage(b)) {
                    g.ScaleTransform(scale, scale);
                    chart.Draw(g, new Rectangle(0, 0, position.Width, position.Height));
                }
                graphics.DrawImage(b, position);
            }
        }
    }

    /// <summary>
    /// The chart control. Each area plots its series against AxisX and AxisY (AxisY2 for secondary
    /// series), X as OLE Automation dates when a series says so. A click in the plot sets the user
    /// cursors; a drag there zooms the axes whose cursor allows selection.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private class LegendEntry
        {
            public Color Color;
            public string Text;
            public RectangleF Rect;
        }

        /// <summary>
        /// A series with an empty Color takes the color at its index modulo six from this fixed
        /// list, whatever Palette says. In the real chart the Palette, for example Pastel, picks
        /// the colors of such series.
        /// </summary>
        private static readonly Color[] Colors = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.IndianRed,
            Color.MediumPurple, Color.Goldenrod };
        // Time axis steps in days: minutes, hours, days, weeks, months, years.
        private static readonly double[] DateSteps = { 1 / 1440.0, 5 / 1440.0, 15 / 1440.0, 30 / 1440.0, 1 / 24.0, 2 / 24.0,
            3 / 24.0, 6 / 24.0, 12 / 24.0, 1, 2, 7, 14, 30, 61, 91, 182, 365 };

        private RectangleF titleRect, legendRect;
        private List<LegendEntry> legendEntries = new List<LegendEntry>();
        private ChartArea dragArea;
        private System.Drawing.Point dragStart, dragNow;
        private ToolTip toolTip;
        private string toolTipText = "";

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Serializer = new ChartSerializer(this);
            Printing = new PrintingManager(this);
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public ChartColorPalette Palette { get; set; }
        public ChartSerializer Serializer { get; private set; }
        public PrintingManager Printing { get; private set; }

        public event EventHandler<ToolTipEventArgs> GetToolTipText;
        public event EventHandler<ViewEventArgs> AxisViewChanged;

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Tells what lies under a point of the control: a data point, the plot, a title, the legend or nothing.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            // This stub reports only Nothing, Title, PlottingArea, DataPoint and LegendArea. The
            // real HitTest also reports axes, axis labels, gridlines, strip lines and single
            // legend items.
            HitTestResult h = new HitTestResult();
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
                Arrange(g, ClientRectangle);
            foreach (ChartArea a in ChartAreas) {
                if (!a.PlotRect.Contains(x, y))
                    continue;
                h.ChartElementType = ChartElementType.PlottingArea;
                float best = float.MaxValue;
                for (int i = Series.Count - 1; i >= 0; i--) {
                    Series s = Series[i];
                    if (!InArea(s, a))
                        continue;
                    float reach = Math.Max(Math.Max(s.MarkerSize, s.BorderWidth) / 2f + 2, 4);
                    for (int j = 0; j < s.Points.Count; j++) {
                        PointF p = ToPixel(a, s, s.Points[j]);
                        float d = Math.Max(Math.Abs(p.X - x), Math.Abs(p.Y - y));
                        if (d <= reach && d < best) {
                            best = d;
                            h.ChartElementType = ChartElementType.DataPoint;
                            h.Series = s;
                            h.PointIndex = j;
                        }
                    }
                }
                return h;
            }
            if (titleRect.Contains(x, y))
                h.ChartElementType = ChartElementType.Title;
            else if (legendRect.Contains(x, y))
                h.ChartElementType = ChartElementType.LegendArea;
            return h;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
            if (dragArea != null) {
                RectangleF p = dragArea.PlotRect;
                float x0 = Clamp(Math.Min(dragStart.X, dragNow.X), p.Left, p.Right), x1 = Clamp(Math.Max(dragStart.X, dragNow.X), p.Left, p.Right);
                float y0 = p.Top, y1 = p.Bottom;
                if (dragArea.CursorY.IsUserSelectionEnabled) {
                    y0 = Clamp(Math.Min(dragStart.Y, dragNow.Y), p.Top, p.Bottom);
                    y1 = Clamp(Math.Max(dragStart.Y, dragNow.Y), p.Top, p.Bottom);
                }
                if (!dragArea.CursorX.IsUserSelectionEnabled) {
                    x0 = p.Left;
                    x1 = p.Right;
                }
                using (Brush b = new SolidBrush(Color.FromArgb(80, dragArea.CursorX.SelectionColor)))
                    e.Graphics.FillRectangle(b, x0, y0, x1 - x0, y1 - y0);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || HitTest(e.X, e.Y).ChartElementType == ChartElementType.Nothing)
                return;
            foreach (ChartArea a in ChartAreas)
                if (a.PlotRect.Contains(e.X, e.Y)) {
                    if (a.CursorX.IsUserEnabled)
                        a.CursorX.Position = XValue(a, e.X);
                    if (a.CursorY.IsUserEnabled)
                        a.CursorY.Position = YValue(a, e.Y, a.YMin, a.YMax);
                    if (a.CursorX.IsUserSelectionEnabled || a.CursorY.IsUserSelectionEnabled) {
                        dragArea = a;
                        dragStart = dragNow = e.Location;
                    }
                    Invalidate();
                }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragArea != null) {
                dragNow = e.Location;
                Invalidate();
                return;
            }
            HitTestResult h = HitTest(e.X, e.Y);
            string text = "";
            if (h.ChartElementType == ChartElementType.DataPoint)
                text = Keywords(h.Series.ToolTip, h.Series, h.Series.Points[h.PointIndex]);
            ToolTipEventArgs args = new ToolTipEventArgs(e.X, e.Y, text, h);
            if (GetToolTipText != null)
                GetToolTipText(this, args);
            if ((args.Text ?? "") != toolTipText) {
                toolTipText = args.Text ?? "";
                if (toolTip == null)
                    toolTip = new ToolTip();
                toolTip.SetToolTip(this, toolTipText);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ChartArea a = dragArea;
            if (a == null)
                return;
            dragArea = null;
            RectangleF p = a.PlotRect;
            if (a.CursorX.IsUserSelectionEnabled && Math.Abs(e.X - dragStart.X) > 4) {
                double from = XValue(a, Clamp(Math.Min(e.X, dragStart.X), p.Left, p.Right));
                double to = XValue(a, Clamp(Math.Max(e.X, dragStart.X), p.Left, p.Right));
                a.AxisX.ScaleView.Zoom(from, to);
                // Only this event follows a drag-zoom here. The real chart also has an
                // AxisViewChanging event that is raised before the view changes.
                if (AxisViewChanged != null)
                    AxisViewChanged(this, new ViewEventArgs(a.AxisX, from));
            }
            if (a.CursorY.IsUserSelectionEnabled && Math.Abs(e.Y - dragStart.Y) > 4) {
                double from = YValue(a, Clamp(Math.Max(e.Y, dragStart.Y), p.Top, p.Bottom), a.YMin, a.YMax);
                double to = YValue(a, Clamp(Math.Min(e.Y, dragStart.Y), p.Top, p.Bottom), a.YMin, a.YMax);
                a.AxisY.ScaleView.Zoom(from, to);
                if (AxisViewChanged != null)
                    AxisViewChanged(this, new ViewEventArgs(a.AxisY, from));
            }
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
                toolTip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Draws the whole chart into bounds: background, titles, legend and every area.</summary>
        internal void Draw(Graphics g, Rectangle bounds)
        {
            if (bounds.Width < 2 || bounds.Height < 2)
                return;
            Rectangle r = bounds;
            // Emboss here only fills the page color and frames the rest, 4 pixels in, with a plain
            // one-pixel line of BackColor; BackSecondaryColor is never used. The real border skin
            // draws a raised frame in both colors.
            if (BorderSkin.SkinStyle != BorderSkinStyle.None) {
                using (Brush b = new SolidBrush(BorderSkin.PageColor))
                    g.FillRectangle(b, r);
                r.Inflate(-4, -4);
            }
            if (BackColor.A > 0) {
                if (BackGradientStyle != GradientStyle.None && !BackSecondaryColor.IsEmpty)
                    using (Brush b = new LinearGradientBrush(r, BackColor, BackSecondaryColor,
                        BackGradientStyle == GradientStyle.TopBottom ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
                        g.FillRectangle(b, r);
                else
                    using (Brush b = new SolidBrush(BackColor))
                        g.FillRectangle(b, r);
            }
            // Any BorderlineDashStyle other than NotSet gives a solid line here, and the same
            // holds for ChartArea.BorderDashStyle further down. The real chart draws the chosen
            // dash pattern.
            if (BorderSkin.SkinStyle != BorderSkinStyle.None)
                using (Pen pen = new Pen(BorderSkin.BackColor))
                    g.DrawRectangle(pen, r);
            else if (BorderlineDashStyle != ChartDashStyle.NotSet && BorderlineColor.A > 0)
                using (Pen pen = new Pen(BorderlineColor))
                    g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            Arrange(g, r);
            using (Font f = new Font(Font, FontStyle.Bold))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
            {
                float y = titleRect.Top;
                foreach (Title t in Titles)
                    if (!string.IsNullOrEmpty(t.Text)) {
                        g.DrawString(t.Text, f, Brushes.Black, new RectangleF(titleRect.Left, y, titleRect.Width, f.GetHeight(g)), sf);
                        y += f.GetHeight(g);
                    }
            }
            DrawLegend(g);
            foreach (ChartArea a in ChartAreas)
                DrawArea(g, a);
        }

        private void DrawLegend(Graphics g)
        {
            if (legendEntries.Count == 0)
                return;
            Legend lg = EnabledLegend();
            if (lg.BackColor.A > 0)
                using (Brush b = new SolidBrush(lg.BackColor))
                    g.FillRectangle(b, legendRect);
            if (lg.BorderColor.A > 0)
                using (Pen pen = new Pen(lg.BorderColor))
                    g.DrawRectangle(pen, legendRect.X, legendRect.Y, legendRect.Width, legendRect.Height);
            foreach (LegendEntry le in legendEntries) {
                float h = Font.GetHeight(g);
                using (Brush b = new SolidBrush(le.Color))
                    g.FillRectangle(b, le.Rect.Left + 2, le.Rect.Top + h / 4, 16, h / 2);
                g.DrawString(le.Text, Font, Brushes.Black, le.Rect.Left + 20, le.Rect.Top);
            }
        }

        private void DrawArea(Graphics g, ChartArea a)
        {
            RectangleF p = a.PlotRect;
            if (p.Width < 1 || p.Height < 1)
                return;
            if (a.BackColor.A > 0)
                using (Brush b = new SolidBrush(a.BackColor))
                    g.FillRectangle(b, p);
            Region clip = g.Clip;
            g.SetClip(p, CombineMode.Intersect);

            // Major grids of the shown axes.
            float fh = Font.GetHeight(g);
            // Only major grids are drawn in this stub, so setting MinorGrid.Enabled has no effect.
            // The real axis draws minor grid lines between the major ones when it is set.
            if (a.ShowX && a.AxisX.MajorGrid.Enabled)
                using (Pen pen = GridPen(a.AxisX.MajorGrid))
                    foreach (double v in Ticks(a.XMin, a.XMax, p.Width, XLabelWidth(g, a), a.XIsDate))
                        g.DrawLine(pen, XPixel(a, v), p.Top, XPixel(a, v), p.Bottom);
            if (a.ShowY && a.AxisY.MajorGrid.Enabled)
                using (Pen pen = GridPen(a.AxisY.MajorGrid))
                    foreach (double v in Ticks(a.YMin, a.YMax, p.Height, fh * 2.5f, false))
                        g.DrawLine(pen, p.Left, YPixel(a, v, a.YMin, a.YMax), p.Right, YPixel(a, v, a.YMin, a.YMax));
            if (a.ShowY2 && a.AxisY2.MajorGrid.Enabled)
                using (Pen pen = GridPen(a.AxisY2.MajorGrid))
                    foreach (double v in Ticks(a.Y2Min, a.Y2Max, p.Height, fh * 2.5f, false))
                        g.DrawLine(pen, p.Left, YPixel(a, v, a.Y2Min, a.Y2Max), p.Right, YPixel(a, v, a.Y2Min, a.Y2Max));

            // Bands and lines of the strip lines (Interval 0: drawn once, at IntervalOffset).
            foreach (StripLine sl in a.AxisX.StripLines) {
                // The stub never reads Interval, so every strip is drawn once, at IntervalOffset,
                // whatever its Interval. The real chart repeats a strip every Interval along the
                // axis when Interval is above zero. StripLine.ToolTip is never shown either.
                float x0 = XPixel(a, sl.IntervalOffset), x1 = XPixel(a, sl.IntervalOffset + Days(sl.StripWidth, sl.StripWidthType));
                DrawStrip(g, sl, new RectangleF(x0, p.Top, x1 - x0, p.Height), true);
            }
            foreach (Axis axis in new Axis[] { a.AxisY, a.AxisY2 }) {
                double min = axis == a.AxisY ? a.YMin : a.Y2Min, max = axis == a.AxisY ? a.YMax : a.Y2Max;
                foreach (StripLine sl in axis.StripLines) {
                    float y0 = YPixel(a, sl.IntervalOffset + sl.StripWidth, min, max), y1 = YPixel(a, sl.IntervalOffset, min, max);
                    DrawStrip(g, sl, new RectangleF(p.Left, y0, p.Width, y1 - y0), false);
                }
            }

            // Series: lines through the points, then the markers.
            for (int i = 0; i < Series.Count; i++) {
                Series s = Series[i];
                if (!InArea(s, a))
                    continue;
                Color c = SeriesColor(i);
                List<PointF> pts = new List<PointF>();
                foreach (DataPoint dp in s.Points)
                    if (!double.IsNaN(dp.XValue) && !double.IsNaN(dp.YValues[0]))
                        pts.Add(ToPixel(a, s, dp));
                if (s.ChartType == SeriesChartType.Line && pts.Count > 1)
                    using (Pen pen = new Pen(c, s.BorderWidth))
                        g.DrawLines(pen, pts.ToArray());
                if (s.MarkerStyle != MarkerStyle.None || s.ChartType == SeriesChartType.Point)
                    foreach (PointF pt in pts)
                        DrawMarker(g, s, pt, c);
            }

            // The cursors set by a click.
            if (!double.IsNaN(a.CursorX.Position))
                using (Pen pen = new Pen(a.CursorX.LineColor))
                    g.DrawLine(pen, XPixel(a, a.CursorX.Position), p.Top, XPixel(a, a.CursorX.Position), p.Bottom);
            if (!double.IsNaN(a.CursorY.Position))
                using (Pen pen = new Pen(a.CursorY.LineColor))
                    g.DrawLine(pen, p.Left, YPixel(a, a.CursorY.Position, a.YMin, a.YMax), p.Right, YPixel(a, a.CursorY.Position, a.YMin, a.YMax));
            g.Clip = clip;

            // Frame, axis lines and labels.
            if (a.BorderDashStyle != ChartDashStyle.NotSet && a.BorderColor.A > 0)
                using (Pen pen = new Pen(a.BorderColor))
                    g.DrawRectangle(pen, p.X, p.Y, p.Width, p.Height);
            if (a.ShowX) {
                g.DrawLine(Pens.Black, p.Left, p.Bottom, p.Right, p.Bottom);
                Font f = a.AxisX.LabelStyle.Font ?? Font;
                foreach (double v in Ticks(a.XMin, a.XMax, p.Width, XLabelWidth(g, a), a.XIsDate)) {
                    string text = Label(a.AxisX, v, a.XIsDate);
                    float w = g.MeasureString(text, f).Width;
                    float x = XPixel(a, v) - w / 2;
                    g.DrawString(text, f, Brushes.Black, x, p.Bottom + 3);
                }
            }
            if (a.ShowY)
                DrawYLabels(g, a, a.AxisY, a.YMin, a.YMax, true);
            if (a.ShowY2)
                DrawYLabels(g, a, a.AxisY2, a.Y2Min, a.Y2Max, false);
        }

        private void DrawYLabels(Graphics g, ChartArea a, Axis axis, double min, double max, bool left)
        {
            RectangleF p = a.PlotRect;
            Font f = axis.LabelStyle.Font ?? Font;
            float x = left ? p.Left : p.Right;
            g.DrawLine(Pens.Black, x, p.Top, x, p.Bottom);
            foreach (double v in Ticks(min, max, p.Height, Font.GetHeight(g) * 2.5f, false)) {
                string text = Label(axis, v, false);
                SizeF s = g.MeasureString(text, f);
                float y = YPixel(a, v, min, max) - s.Height / 2;
                g.DrawString(text, f, Brushes.Black, left ? x - s.Width - 3 : x + 3, y);
            }
        }

        private static void DrawStrip(Graphics g, StripLine sl, RectangleF r, bool vertical)
        {
            if (r.Width < 0) { r.X += r.Width; r.Width = -r.Width; }
            if (r.Height < 0) { r.Y += r.Height; r.Height = -r.Height; }
            if (sl.StripWidth > 0 && sl.BackColor.A > 0)
                using (Brush b = new SolidBrush(sl.BackColor))
                    g.FillRectangle(b, r);
            if (sl.BorderWidth > 0 && sl.BorderColor.A > 0)
                using (Pen pen = new Pen(sl.BorderColor, sl.BorderWidth)) {
                    if (vertical) {
                        g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                        if (sl.StripWidth > 0) g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                    } else {
                        g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                        if (sl.StripWidth > 0) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                    }
                }
        }

        private static void DrawMarker(Graphics g, Series s, PointF c, Color seriesColor)
        {
            float r = Math.Max(s.MarkerSize, 1) / 2f;
            PointF[] shape;
            if (s.MarkerStyle == MarkerStyle.Star5) {
                shape = new PointF[10];
                for (int i = 0; i < 10; i++) {
                    double angle = Math.PI * i / 5 - Math.PI / 2;
                    float d = i % 2 == 0 ? r : r * 0.4f;
                    shape[i] = new PointF(c.X + d * (float)Math.Cos(angle), c.Y + d * (float)Math.Sin(angle));
                }
            } else
                shape = null;
            using (Brush b = new SolidBrush(s.MarkerColor.IsEmpty ? seriesColor : s.MarkerColor))
                if (shape != null) g.FillPolygon(b, shape); else g.FillEllipse(b, c.X - r, c.Y - r, 2 * r, 2 * r);
            if (s.MarkerBorderColor.A > 0)
                using (Pen pen = new Pen(s.MarkerBorderColor))
                    if (shape != null) g.DrawPolygon(pen, shape); else g.DrawEllipse(pen, c.X - r, c.Y - r, 2 * r, 2 * r);
        }

        /// <summary>Works out titles, legend and, for every area, its ranges and plot rectangle.</summary>
        private void Arrange(Graphics g, Rectangle bounds)
        {
            RectangleF rest = bounds;
            rest.Inflate(-4, -4);
            float fh = Font.GetHeight(g);

            float th = 0;
            using (Font f = new Font(Font, FontStyle.Bold))
                foreach (Title t in Titles)
                    if (!string.IsNullOrEmpty(t.Text))
                        th += f.GetHeight(g);
            titleRect = new RectangleF(rest.Left, rest.Top, rest.Width, th);
            rest.Y += th;
            rest.Height -= th;

            legendEntries = new List<LegendEntry>();
            legendRect = RectangleF.Empty;
            // Only the first enabled legend is laid out and drawn here, together with the series
            // that name it. The real chart draws every enabled legend, each with its own series.
            Legend lg = EnabledLegend();
            if (lg != null) {
                for (int i = 0; i < Series.Count; i++)
                    if (Series[i].Legend == lg.Name)
                        legendEntries.Add(new LegendEntry { Color = Series[i].ChartType == SeriesChartType.Point && !Series[i].MarkerColor.IsEmpty ? Series[i].MarkerColor : SeriesColor(i),
                            Text = string.IsNullOrEmpty(Series[i].LegendText) ? Series[i].Name : Series[i].LegendText });
                foreach (LegendItem li in lg.CustomItems)
                    legendEntries.Add(new LegendEntry { Color = li.Color, Text = li.Name });
                foreach (LegendEntry le in legendEntries)
                    le.Rect = new RectangleF(0, 0, 26 + g.MeasureString(le.Text, Font).Width, fh);
            }
            if (legendEntries.Count > 0) {
                // Top and Left docking fall through to the right-hand column below, and
                // LegendStyle is never read. In the real chart the legend docks to the named side
                // and arranges its items as LegendStyle says.
                if (lg.Docking == Docking.Bottom) {
                    // Rows along the bottom, each placed by Alignment.
                    List<List<LegendEntry>> rows = new List<List<LegendEntry>> { new List<LegendEntry>() };
                    float used = 0;
                    foreach (LegendEntry le in legendEntries) {
                        if (used + le.Rect.Width > rest.Width - 8 && rows[rows.Count - 1].Count > 0) {
                            rows.Add(new List<LegendEntry>());
                            used = 0;
                        }
                        rows[rows.Count - 1].Add(le);
                        used += le.Rect.Width;
                    }
                    float h = rows.Count * fh + 6;
                    legendRect = new RectangleF(rest.Left, rest.Bottom - h, rest.Width, h);
                    for (int i = 0; i < rows.Count; i++) {
                        float w = 0;
                        foreach (LegendEntry le in rows[i])
                            w += le.Rect.Width;
                        float x = legendRect.Left + 4 + (legendRect.Width - 8 - w) * (lg.Alignment == StringAlignment.Near ? 0 : lg.Alignment == StringAlignment.Center ? 0.5f : 1);
                        foreach (LegendEntry le in rows[i]) {
                            le.Rect.Location = new PointF(x, legendRect.Top + 3 + i * fh);
                            x += le.Rect.Width;
                        }
                    }
                    rest.Height -= h + 4;
                } else {
                    // A column at the right.
                    float w = 0;
                    foreach (LegendEntry le in legendEntries)
                        w = Math.Max(w, le.Rect.Width);
                    w += 8;
                    legendRect = new RectangleF(rest.Right - w, rest.Top, w, legendEntries.Count * fh + 6);
                    for (int i = 0; i < legendEntries.Count; i++)
                        legendEntries[i].Rect.Location = new PointF(legendRect.Left + 4, legendRect.Top + 3 + i * fh);
                    rest.Width -= w + 4;
                }
            }

            for (int i = 0; i < ChartAreas.Count; i++)
                LayoutArea(g, ChartAreas[i], new RectangleF(rest.Left, rest.Top + i * rest.Height / ChartAreas.Count, rest.Width, rest.Height / ChartAreas.Count));
        }

        private void LayoutArea(Graphics g, ChartArea a, RectangleF r)
        {
            double xmin = double.PositiveInfinity, xmax = double.NegativeInfinity, ymin = xmin, ymax = xmax, y2min = xmin, y2max = xmax;
            bool primary = false, secondary = false;
            a.XIsDate = false;
            a.AxisX.ScaleView.Chart = a.AxisY.ScaleView.Chart = this;
            foreach (Series s in Series) {
                if (!InArea(s, a))
                    continue;
                a.XIsDate |= s.XValueType == ChartValueType.DateTime;
                bool second = s.YAxisType == AxisType.Secondary;
                primary |= !second;
                secondary |= second;
                foreach (DataPoint p in s.Points) {
                    double y = p.YValues[0];
                    if (double.IsNaN(p.XValue) || double.IsNaN(y))
                        continue;
                    xmin = Math.Min(xmin, p.XValue);
                    xmax = Math.Max(xmax, p.XValue);
                    if (second) {
                        y2min = Math.Min(y2min, y);
                        y2max = Math.Max(y2max, y);
                    } else {
                        ymin = Math.Min(ymin, y);
                        ymax = Math.Max(ymax, y);
                    }
                }
            }
            if (xmin > xmax && a.XIsDate) {
                xmin = DateTime.Today.ToOADate();
                xmax = xmin + 1;
            }
            Range(a.AxisX, xmin, xmax, false, out a.XMin, out a.XMax);
            Range(a.AxisY, ymin, ymax, true, out a.YMin, out a.YMax);
            Range(a.AxisY2, y2min, y2max, true, out a.Y2Min, out a.Y2Max);
            a.ShowX = a.AxisX.Enabled == AxisEnabled.True || (a.AxisX.Enabled == AxisEnabled.Auto && (primary || secondary));
            a.ShowY = a.AxisY.Enabled == AxisEnabled.True || (a.AxisY.Enabled == AxisEnabled.Auto && primary);
            a.ShowY2 = a.AxisY2.Enabled == AxisEnabled.True || (a.AxisY2.Enabled == AxisEnabled.Auto && secondary);

            float fh = Font.GetHeight(g);
            float top = fh / 2 + 2, bottom = a.ShowX ? (a.AxisX.LabelStyle.Font ?? Font).GetHeight(g) + 8 : 8;
            float height = Math.Max(r.Height - top - bottom, 1);
            float left = a.ShowY ? YLabelWidth(g, a.AxisY, a.YMin, a.YMax, height) + 8 : 8;
            float right = a.ShowY2 ? YLabelWidth(g, a.AxisY2, a.Y2Min, a.Y2Max, height) + 8 : 8;
            if (a.ShowX) {
                left = Math.Max(left, XLabelWidth(g, a) / 2);
                right = Math.Max(right, XLabelWidth(g, a) / 2);
            }
            a.PlotRect = new RectangleF(r.Left + left, r.Top + top, Math.Max(r.Width - left - right, 1), height);
        }

        /// <summary>The shown range of an axis: its zoomed view, else Minimum/Maximum, else the data (rounded when nice).</summary>
        private static void Range(Axis axis, double min, double max, bool nice, out double lo, out double hi)
        {
            if (axis.ScaleView.IsZoomed) {
                lo = axis.ScaleView.Position;
                hi = lo + axis.ScaleView.Size;
                return;
            }
            if (min > max) {
                min = 0;
                max = 1;
            }
            if (nice && axis.IsStartedFromZero) {
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }
            if (max == min) {
                min -= 1;
                max += 1;
            }
            if (nice) {
                double step = Step((max - min) / 5, false);
                min = Math.Floor(min / step) * step;
                max = Math.Ceiling(max / step) * step;
            }
            lo = double.IsNaN(axis.Minimum) ? min : axis.Minimum;
            hi = double.IsNaN(axis.Maximum) ? max : axis.Maximum;
            if (hi <= lo)
                hi = lo + 1;
        }

        private static List<double> Ticks(double min, double max, float pixels, float pixelsPerLabel, bool date)
        {
            List<double> ticks = new List<double>();
            if (!(max > min) || pixels < 1)
                return ticks;
            double step = Step((max - min) / Math.Max(1, (int)(pixels / Math.Max(pixelsPerLabel, 1))), date);
            for (double i = Math.Ceiling(min / step - 1e-9); i * step <= max + step * 1e-9; i++)
                ticks.Add(i * step);
            return ticks;
        }

        private static double Step(double raw, bool date)
        {
            if (date)
                foreach (double d in DateSteps)
                    if (d >= raw)
                        return d;
            double m = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (double f in new double[] { 1, 2, 5 })
                if (f * m >= raw)
                    return f * m;
            return 10 * m;
        }

        private float YLabelWidth(Graphics g, Axis axis, double min, double max, float height)
        {
            float w = 0;
            foreach (double v in Ticks(min, max, height, Font.GetHeight(g) * 2.5f, false))
                w = Math.Max(w, g.MeasureString(Label(axis, v, false), axis.LabelStyle.Font ?? Font).Width);
            return w;
        }

        private float XLabelWidth(Graphics g, ChartArea a)
        {
            return g.MeasureString(Label(a.AxisX, a.XMax, a.XIsDate), a.AxisX.LabelStyle.Font ?? Font).Width + 16;
        }

        private static string Label(Axis axis, double v, bool date)
        {
            string format = axis.LabelStyle.Format ?? "";
            if (date && v >= -657434 && v <= 2958465)
                return DateTime.FromOADate(v).ToString(format.Length > 0 ? format : "g");
            return v.ToString(format);
        }

        /// <summary>Fills the #VALX and #VALY keywords (with an optional {format}) of a tooltip.</summary>
        private static string Keywords(string text, Series s, DataPoint p)
        {
            // Only #VALX and #VALY are filled in here; any other keyword stays as literal text.
            // The real chart also replaces keywords such as #SERIESNAME, #INDEX and #LEGENDTEXT.
            return Regex.Replace(text ?? "", @"#VAL([XY])(\{([^}]*)\})?", m => {
                string format = m.Groups[3].Value;
                if (m.Groups[1].Value == "Y")
                    return p.YValues[0].ToString(format);
                if (s.XValueType == ChartValueType.DateTime)
                    return DateTime.FromOADate(p.XValue).ToString(format.Length > 0 ? format : "g");
                return p.XValue.ToString(format);
            });
        }

        private Color SeriesColor(int i)
        {
            return Series[i].Color.IsEmpty ? Colors[i % Colors.Length] : Series[i].Color;
        }

        private Legend EnabledLegend()
        {
            foreach (Legend lg in Legends)
                if (lg.Enabled)
                    return lg;
            return null;
        }

        private bool InArea(Series s, ChartArea a)
        {
            return s.ChartArea == a.Name || (string.IsNullOrEmpty(s.ChartArea) && ChartAreas.IndexOf(a) == 0);
        }

        private static double Days(double width, DateTimeIntervalType type)
        {
            return type == DateTimeIntervalType.Seconds ? width / 86400 : width;
        }

        private static Pen GridPen(Grid grid)
        {
            Pen pen = new Pen(grid.LineColor);
            switch (grid.LineDashStyle) {
                case ChartDashStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
                case ChartDashStyle.DashDot: pen.DashStyle = DashStyle.DashDot; break;
                case ChartDashStyle.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
                case ChartDashStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
            }
            return pen;
        }

        private PointF ToPixel(ChartArea a, Series s, DataPoint p)
        {
            bool second = s.YAxisType == AxisType.Secondary;
            return new PointF(XPixel(a, p.XValue), YPixel(a, p.YValues[0], second ? a.Y2Min : a.YMin, second ? a.Y2Max : a.YMax));
        }

        // Pixels are kept near the plot, so far-off values cannot overflow the drawing.
        private static float XPixel(ChartArea a, double x)
        {
            RectangleF p = a.PlotRect;
            return Clamp((float)(p.Left + (x - a.XMin) / (a.XMax - a.XMin) * p.Width), p.Left - 10000, p.Right + 10000);
        }

        private static float YPixel(ChartArea a, double y, double min, double max)
        {
            RectangleF p = a.PlotRect;
            return Clamp((float)(p.Bottom - (y - min) / (max - min) * p.Height), p.Top - 10000, p.Bottom + 10000);
        }

        private static double XValue(ChartArea a, float x)
        {
            return a.XMin + (x - a.PlotRect.Left) / a.PlotRect.Width * (a.XMax - a.XMin);
        }

        private static double YValue(ChartArea a, float y, double min, double max)
        {
            return min + (a.PlotRect.Bottom - y) / a.PlotRect.Height * (max - min);
        }

        private static float Clamp(float v, float min, float max)
        {
            return v < min ? min : v > max ? max : v;
        }
    }
}
