// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's Chart throws on
// ChartAreas.Add and Series.Add). Only the members ChartPanel uses: it draws each series as a line
// of its bound rows' Y values against their X values, and saves that drawing as an image.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public enum ChartImageFormat { Png }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; } = Color.Black;
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Series> Series { get; } = new Collection<Series>();
        public object DataSource { get; set; }

        public Chart()
        {
            DoubleBuffered = true;
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Reads the bound rows afresh and redraws.</summary>
        public void DataBind()
        {
            // Unlike the library, which copies the bound values into the series' points here, this
            // stub only repaints. Rows are read again on every paint, so later changes to the
            // source show without another DataBind.
            Invalidate();
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                }
                bitmap.Save(imageFileName, ImageFormat.Png);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>The (x, y) points of a series, in the order of the bound rows, in full precision
        /// so that readings seconds apart keep apart.</summary>
        List<(double X, double Y)> PointsOf(Series series)
        {
            List<(double X, double Y)> points = new List<(double X, double Y)>();
            IEnumerable<object> rows = (ListBindingHelper.GetList(DataSource) as System.Collections.IEnumerable ?? new object[0]).Cast<object>();
            foreach (object row in rows)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
                object x = properties[series.XValueMember]?.GetValue(row);
                object y = properties[series.YValueMembers]?.GetValue(row);
                if (x == null || y == null || x is DBNull || y is DBNull)
                    continue;
                double xValue = x is DateTime ? ((DateTime)x).ToOADate() : Convert.ToDouble(x);
                points.Add((xValue, Convert.ToDouble(y)));
            }
            return points;
        }

        void Draw(Graphics g, Rectangle area)
        {
            g.Clear(BackColor);
            List<List<(double X, double Y)>> all = Series.Select(PointsOf).ToList();
            List<(double X, double Y)> every = all.SelectMany(p => p).ToList();
            if (every.Count == 0)
                return;
            double minX = every.Min(p => p.X), maxX = every.Max(p => p.X);
            double minY = Math.Min(0, every.Min(p => p.Y)), maxY = every.Max(p => p.Y);
            RectangleF plot = new RectangleF(area.Left + 10, area.Top + 20, Math.Max(area.Width - 20, 1), Math.Max(area.Height - 30, 1));
            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            for (int s = 0; s < Series.Count; s++)
            {
                using (Pen pen = new Pen(Series[s].Color, 2))
                using (Brush brush = new SolidBrush(Series[s].Color))
                {
                    g.DrawString(Series[s].Name, Font, brush, area.Left + 10 + s * 120, area.Top + 2);
                    PointF[] line = all[s].Select(p => new PointF(
                        plot.Left + (float)(maxX > minX ? (p.X - minX) / (maxX - minX) * plot.Width : plot.Width / 2),
                        plot.Bottom - (float)(maxY > minY ? (p.Y - minY) / (maxY - minY) * plot.Height : 0))).ToArray();
                    if (line.Length > 1)
                        g.DrawLines(pen, line);
                    else if (line.Length == 1)
                        g.FillEllipse(brush, line[0].X - 2, line[0].Y - 2, 4, 4);
                }
            }
        }
    }
}
