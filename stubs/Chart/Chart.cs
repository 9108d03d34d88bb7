// A stand-in for the Windows Forms Chart (System.Windows.Forms.DataVisualization),
// which can't be had here (Mono's throws NotImplementedException), written from the
// program's calls. Same namespace and type names, only the members the program
// uses; it draws the series as lines with GDI+.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only three members, numbered from 0, so a new Series is a Line here. In the library the enum
    /// has many more chart types, Point is 0, and Series.ChartType defaults to Column.
    /// </summary>
    public enum SeriesChartType
    {
        Line,
        FastLine,
        Point
    }

    public enum AxisType
    {
        Primary,
        Secondary
    }

    public class Chart : Control, ISupportInitialize
    {
        private const int GridLines = 5;

        private static readonly Color[] Palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkViolet, Color.Goldenrod, Color.Teal
        };

        private readonly ChartAreaCollection chartAreas;
        private readonly SeriesCollection series;
        private readonly LegendCollection legends;
        private readonly TitleCollection titles;

        public Chart()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            chartAreas = new ChartAreaCollection(this);
            series = new SeriesCollection(this);
            legends = new LegendCollection(this);
            titles = new TitleCollection(this);
        }

        public ChartAreaCollection ChartAreas
        {
            get { return chartAreas; }
        }

        public SeriesCollection Series
        {
            get { return series; }
        }

        public LegendCollection Legends
        {
            get { return legends; }
        }

        public TitleCollection Titles
        {
            get { return titles; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        internal void Changed()
        {
            if (!IsDisposed)
            {
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.Clear(Color.White);

            Rectangle area = ClientRectangle;
            if (area.Width < 40 || area.Height < 40)
            {
                return;
            }

            Font font = Font;
            int textHeight = (int)Math.Ceiling(g.MeasureString("0", font).Height);
            int top = 8;

            // Only the first title is drawn; the library draws every title in the collection.
            if (titles.Count > 0 && !string.IsNullOrEmpty(titles[0].Text))
            {
                using (Font titleFont = new Font(font.FontFamily, font.Size + 2, FontStyle.Bold))
                {
                    SizeF size = g.MeasureString(titles[0].Text, titleFont);
                    g.DrawString(titles[0].Text, titleFont, Brushes.Black, (area.Width - size.Width) / 2, top);
                    top += (int)Math.Ceiling(size.Height) + 4;
                }
            }

            List<Series> shown = new List<Series>();
            foreach (Series s in series)
            {
                if (s != null && s.Enabled)
                {
                    shown.Add(s);
                }
            }

            double primaryMin, primaryMax, secondaryMin, secondaryMax;
            bool hasPrimary = FindRange(shown, AxisType.Primary, out primaryMin, out primaryMax);
            bool hasSecondary = FindRange(shown, AxisType.Secondary, out secondaryMin, out secondaryMax);

            int labelWidth = (int)Math.Ceiling(g.MeasureString("-0.000E+00", font).Width);
            int left = labelWidth + 8;
            int right = area.Width - (hasSecondary ? labelWidth + 8 : 16);
            int bottom = area.Height - textHeight - 8;
            Rectangle plot = new Rectangle(left, top + textHeight / 2, right - left, bottom - top - textHeight / 2);
            if (plot.Width < 10 || plot.Height < 10)
            {
                return;
            }

            using (Pen gridPen = new Pen(Color.LightGray))
            {
                for (int i = 0; i <= GridLines; i++)
                {
                    float y = plot.Bottom - (float)plot.Height * i / GridLines;
                    g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                    if (hasPrimary)
                    {
                        string label = FormatValue(primaryMin + (primaryMax - primaryMin) * i / GridLines);
                        SizeF size = g.MeasureString(label, font);
                        g.DrawString(label, font, Brushes.Black, plot.Left - size.Width - 2, y - size.Height / 2);
                    }
                    if (hasSecondary)
                    {
                        string label = FormatValue(secondaryMin + (secondaryMax - secondaryMin) * i / GridLines);
                        SizeF size = g.MeasureString(label, font);
                        g.DrawString(label, font, Brushes.Black, plot.Right + 2, y - size.Height / 2);
                    }
                }
            }
            g.DrawRectangle(Pens.Black, plot);

            Region oldClip = g.Clip;
            g.SetClip(plot);
            // Every enabled series goes into one plot whatever its ChartArea says; the library
            // draws each series in the chart area it names.
            for (int i = 0; i < shown.Count; i++)
            {
                Series s = shown[i];
                if (s.YAxisType == AxisType.Secondary)
                {
                    DrawSeries(g, s, SeriesColor(s), plot, secondaryMin, secondaryMax);
                }
                else
                {
                    DrawSeries(g, s, SeriesColor(s), plot, primaryMin, primaryMax);
                }
            }
            g.Clip = oldClip;

            // A legend of all shown series is drawn even when Legends is empty, and Series.Legend
            // is ignored. The library shows a legend only for the Legend objects in its
            // collection.
            DrawLegend(g, font, shown, plot);
        }

        private Color SeriesColor(Series s)
        {
            if (!s.Color.IsEmpty)
            {
                return s.Color;
            }
            int index = series.IndexOf(s);
            return Palette[(index < 0 ? 0 : index) % Palette.Length];
        }

        private static bool FindRange(List<Series> shown, AxisType axis, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            bool any = false;
            foreach (Series s in shown)
            {
                if (s.YAxisType != axis)
                {
                    continue;
                }
                foreach (DataPoint p in s.Points)
                {
                    double y;
                    if (TryGetY(p, out y))
                    {
                        min = Math.Min(min, y);
                        max = Math.Max(max, y);
                        any = true;
                    }
                }
            }
            if (!any)
            {
                min = 0;
                max = 1;
            }
            else if (max - min <= Math.Abs(max) * 1e-12 || max - min < double.Epsilon)
            {
                double pad = Math.Abs(max) > 0 ? Math.Abs(max) * 0.1 : 1;
                min -= pad;
                max += pad;
            }
            if (double.IsInfinity(max - min))
            {
                min = -double.MaxValue / 2;
                max = double.MaxValue / 2;
            }
            return any;
        }

        private static bool TryGetY(DataPoint p, out double y)
        {
            y = 0;
            if (p == null || p.YValues == null || p.YValues.Length == 0)
            {
                return false;
            }
            y = p.YValues[0];
            return !double.IsNaN(y) && !double.IsInfinity(y);
        }

        private static void DrawSeries(Graphics g, Series s, Color color, Rectangle plot, double min, double max)
        {
            int count = s.Points.Count;
            if (count < 2)
            {
                return;
            }

            using (Pen pen = new Pen(color, Math.Max(1, s.BorderWidth)))
            {
                List<PointF> run = new List<PointF>();
                for (int i = 0; i < count; i++)
                {
                    double y;
                    if (!TryGetY(s.Points[i], out y))
                    {
                        DrawRun(g, pen, run, s.ChartType);
                        run.Clear();
                        continue;
                    }
                    // Points are spread evenly by index, since DataPoint has no X value in this
                    // stub; the library's points carry XValue.
                    float px = plot.Left + (float)plot.Width * i / (count - 1);
                    float py = (float)(plot.Bottom - (y - min) / (max - min) * plot.Height);
                    run.Add(new PointF(px, py));
                }
                DrawRun(g, pen, run, s.ChartType);
            }
        }

        private static void DrawRun(Graphics g, Pen pen, List<PointF> run, SeriesChartType type)
        {
            if (type == SeriesChartType.Point || run.Count == 1)
            {
                using (SolidBrush brush = new SolidBrush(pen.Color))
                {
                    foreach (PointF p in run)
                    {
                        g.FillEllipse(brush, p.X - 2, p.Y - 2, 4, 4);
                    }
                }
            }
            else if (run.Count > 1)
            {
                g.DrawLines(pen, run.ToArray());
            }
        }

        private void DrawLegend(Graphics g, Font font, List<Series> shown, Rectangle plot)
        {
            if (shown.Count == 0)
            {
                return;
            }

            float lineHeight = g.MeasureString("Ag", font).Height;
            float width = 0;
            foreach (Series s in shown)
            {
                width = Math.Max(width, g.MeasureString(s.Name ?? "", font).Width);
            }
            width += 28;
            RectangleF box = new RectangleF(plot.Right - width - 6, plot.Top + 6, width, lineHeight * shown.Count + 4);

            g.FillRectangle(Brushes.White, box);
            g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
            for (int i = 0; i < shown.Count; i++)
            {
                float y = box.Top + 2 + lineHeight * i;
                using (Pen pen = new Pen(SeriesColor(shown[i]), 2))
                {
                    g.DrawLine(pen, box.Left + 4, y + lineHeight / 2, box.Left + 20, y + lineHeight / 2);
                }
                g.DrawString(shown[i].Name ?? "", font, Brushes.Black, box.Left + 24, y);
            }
        }

        private static string FormatValue(double v)
        {
            double a = Math.Abs(v);
            if (a != 0 && (a >= 1e6 || a < 1e-3))
            {
                return v.ToString("0.00E+00", CultureInfo.CurrentCulture);
            }
            return v.ToString(a >= 100 ? "0" : a >= 1 ? "0.##" : "0.###", CultureInfo.CurrentCulture);
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
        }

        public ChartArea(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// A collection of a chart's elements: any change redraws the chart.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Func<Chart> owner;

        internal ChartElementCollection(Func<Chart> owner)
        {
            this.owner = owner;
        }

        internal Chart Owner
        {
            get { return owner(); }
        }

        private void Changed()
        {
            Chart chart = owner();
            if (chart != null)
            {
                chart.Changed();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart owner)
            : base(() => owner)
        {
        }

        public ChartArea Add(string name)
        {
            ChartArea area = new ChartArea(name);
            Add(area);
            return area;
        }
    }

    public class Series
    {
        private bool enabled = true;

        public Series()
        {
            BorderWidth = 1;
            Points = new DataPointCollection(this);
        }

        public Series(string name)
            : this()
        {
            Name = name;
        }

        public string Name { get; set; }

        public SeriesChartType ChartType { get; set; }

        public string ChartArea { get; set; }

        public string Legend { get; set; }

        public Color Color { get; set; }

        public int BorderWidth { get; set; }

        public AxisType YAxisType { get; set; }

        public DataPointCollection Points { get; private set; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (Owner != null)
                {
                    Owner.Changed();
                }
            }
        }

        internal Chart Owner { get; set; }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart owner)
            : base(() => owner)
        {
        }

        public Series this[string name]
        {
            get
            {
                foreach (Series s in this)
                {
                    if (s.Name == name)
                    {
                        return s;
                    }
                }
                throw new ArgumentException(string.Format("A series named '{0}' could not be found.", name), "name");
            }
        }

        public Series Add(string name)
        {
            Series s = new Series(name);
            Add(s);
            return s;
        }

        /// <summary>
        /// A duplicate name is accepted here, and the name indexer then returns the first match.
        /// The library rejects a duplicate series name with an ArgumentException.
        /// </summary>
        protected override void InsertItem(int index, Series item)
        {
            item.Owner = Owner;
            base.InsertItem(index, item);
        }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series)
            : base(() => series.Owner)
        {
        }

        public int AddY(double y)
        {
            Add(new DataPoint { YValues = new[] { y } });
            return Count - 1;
        }
    }

    public class Legend
    {
        public Legend()
        {
        }

        public Legend(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public class LegendCollection : ChartElementCollection<Legend>
    {
        internal LegendCollection(Chart owner)
            : base(() => owner)
        {
        }
    }

    public class Title
    {
        public Title()
        {
        }

        public Title(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    public class TitleCollection : ChartElementCollection<Title>
    {
        internal TitleCollection(Chart owner)
            : base(() => owner)
        {
        }

        public Title Add(string text)
        {
            Title title = new Title(text);
            Add(title);
            return title;
        }
    }
}
