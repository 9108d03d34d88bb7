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

    public class ChartAreaCollection : Collection<ChartArea>
    {
        private readonly Chart owner;

        internal ChartAreaCollection(Chart owner)
        {
            this.owner = owner;
        }

        public ChartArea Add(string name)
        {
            ChartArea area = new ChartArea(name);
            Add(area);
            return area;
        }

        protected override void InsertItem(int index, ChartArea item)
        {
            base.InsertItem(index, item);
            owner.Changed();
        }

        protected override void SetItem(int index, ChartArea item)
        {
            base.SetItem(index, item);
            owner.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Changed();
        }
    }

    public class Series
    {
        private readonly DataPointCollection points;
        private Chart owner;
        private string name;
        private SeriesChartType chartType = SeriesChartType.Line;
        private string chartArea;
        private string legend;
        private Color color = Color.Empty;
        private int borderWidth = 1;
        private bool enabled = true;
        private AxisType yAxisType = AxisType.Primary;

        public Series()
        {
            points = new DataPointCollection(this);
        }

        public Series(string name)
            : this()
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; Changed(); }
        }

        public SeriesChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; Changed(); }
        }

        public string ChartArea
        {
            get { return chartArea; }
            set { chartArea = value; Changed(); }
        }

        public string Legend
        {
            get { return legend; }
            set { legend = value; Changed(); }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Changed(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public AxisType YAxisType
        {
            get { return yAxisType; }
            set { yAxisType = value; Changed(); }
        }

        public DataPointCollection Points
        {
            get { return points; }
        }

        internal Chart Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        internal void Changed()
        {
            if (owner != null)
            {
                owner.Changed();
            }
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart owner;

        internal SeriesCollection(Chart owner)
        {
            this.owner = owner;
        }

        public Series this[string name]
        {
            get
            {
                foreach (Series s in this)
                {
                    if (s != null && s.Name == name)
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

        protected override void InsertItem(int index, Series item)
        {
            if (item != null)
            {
                item.Owner = owner;
            }
            base.InsertItem(index, item);
            owner.Changed();
        }

        protected override void SetItem(int index, Series item)
        {
            if (this[index] != null)
            {
                this[index].Owner = null;
            }
            if (item != null)
            {
                item.Owner = owner;
            }
            base.SetItem(index, item);
            owner.Changed();
        }

        protected override void RemoveItem(int index)
        {
            if (this[index] != null)
            {
                this[index].Owner = null;
            }
            base.RemoveItem(index);
            owner.Changed();
        }

        protected override void ClearItems()
        {
            foreach (Series s in this)
            {
                if (s != null)
                {
                    s.Owner = null;
                }
            }
            base.ClearItems();
            owner.Changed();
        }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddY(double y)
        {
            DataPoint p = new DataPoint();
            p.YValues = new double[] { y };
            Add(p);
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Changed();
        }

        protected override void SetItem(int index, DataPoint item)
        {
            base.SetItem(index, item);
            series.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            series.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Changed();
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

    public class LegendCollection : Collection<Legend>
    {
        private readonly Chart owner;

        internal LegendCollection(Chart owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Legend item)
        {
            base.InsertItem(index, item);
            owner.Changed();
        }

        protected override void SetItem(int index, Legend item)
        {
            base.SetItem(index, item);
            owner.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Changed();
        }
    }

    public class Title
    {
        private string text;

        public Title()
        {
        }

        public Title(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                if (Owner != null)
                {
                    Owner.Changed();
                }
            }
        }

        internal Chart Owner { get; set; }
    }

    public class TitleCollection : Collection<Title>
    {
        private readonly Chart owner;

        internal TitleCollection(Chart owner)
        {
            this.owner = owner;
        }

        public Title Add(string text)
        {
            Title t = new Title(text);
            Add(t);
            return t;
        }

        protected override void InsertItem(int index, Title item)
        {
            if (item != null)
            {
                item.Owner = owner;
            }
            base.InsertItem(index, item);
            owner.Changed();
        }

        protected override void SetItem(int index, Title item)
        {
            if (this[index] != null)
            {
                this[index].Owner = null;
            }
            if (item != null)
            {
                item.Owner = owner;
            }
            base.SetItem(index, item);
            owner.Changed();
        }

        protected override void RemoveItem(int index)
        {
            if (this[index] != null)
            {
                this[index].Owner = null;
            }
            base.RemoveItem(index);
            owner.Changed();
        }

        protected override void ClearItems()
        {
            foreach (Title t in this)
            {
                if (t != null)
                {
                    t.Owner = null;
                }
            }
            base.ClearItems();
            owner.Changed();
        }
    }
}
