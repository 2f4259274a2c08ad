/*
 * Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono ships an empty shell whose
 * Series.Add and ChartAreas.Add throw NotImplementedException). It holds only what FormLinearize
 * and FormGraph use, and draws the title, the axes with their titles and limits, and each series
 * as a coloured line scaled to those limits.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum MarkerStyle { None, Cross }

    public enum SeriesChartType { Line }

    public enum TextOrientation { Auto, Rotated270 }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public TextOrientation TextOrientation { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Title
    {
        public string Text { get; set; }
        public Font Font { get; set; }
    }

    public class DataPointCollection : List<PointF>
    {
        public int AddXY(double xValue, double yValue)
        {
            // Each value is cut to a float here, which keeps about seven significant digits,
            // whereas the library's data points hold doubles.
            Add(new PointF((float)xValue, (float)yValue));
            return Count - 1;
        }
    }

    public class Series
    {
        public Series() : this("") { }

        public Series(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; } = Color.Black;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : List<Series>
    {
        public Series Add(string name)
        {
            Series series = new Series(name);
            // A name already in the collection is added again here, whereas the library throws an
            // ArgumentException for a duplicate series name.
            Add(series);
            return series;
        }
    }

    public class TitleCollection : List<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class ChartAreaCollection : List<ChartArea>
    {
    }

    public class Chart : Control
    {
        public Chart()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int top = 10;
            foreach (Title title in Titles)
            {
                Font font = title.Font ?? Font;
                SizeF size = g.MeasureString(title.Text, font);
                g.DrawString(title.Text, font, Brushes.Black, (Width - size.Width) / 2, top);
                top += (int)size.Height + 4;
            }
            if (ChartAreas.Count == 0)
                return;

            // Only the first chart area is drawn, whereas the library lays out and draws every
            // area in the collection.
            ChartArea area = ChartAreas[0];
            Rectangle plot = new Rectangle(80, top + 10, Width - 110, Height - top - 70);
            if (plot.Width <= 0 || plot.Height <= 0)
                return;
            double xMin, xMax, yMin, yMax;
            Limits(area.AxisX, true, out xMin, out xMax);
            Limits(area.AxisY, false, out yMin, out yMax);

            g.DrawRectangle(Pens.Black, plot);
            string xLow = xMin.ToString(area.AxisX.LabelStyle.Format), xHigh = xMax.ToString(area.AxisX.LabelStyle.Format);
            string yLow = yMin.ToString(area.AxisY.LabelStyle.Format), yHigh = yMax.ToString(area.AxisY.LabelStyle.Format);
            g.DrawString(xLow, Font, Brushes.Black, plot.Left, plot.Bottom + 4);
            g.DrawString(xHigh, Font, Brushes.Black, plot.Right - g.MeasureString(xHigh, Font).Width, plot.Bottom + 4);
            g.DrawString(yLow, Font, Brushes.Black, plot.Left - g.MeasureString(yLow, Font).Width - 2, plot.Bottom - Font.Height);
            g.DrawString(yHigh, Font, Brushes.Black, plot.Left - g.MeasureString(yHigh, Font).Width - 2, plot.Top);
            SizeF xTitle = g.MeasureString(area.AxisX.Title, Font);
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.Left + (plot.Width - xTitle.Width) / 2, plot.Bottom + 24);

            GraphicsState state = g.Save();
            SizeF yTitle = g.MeasureString(area.AxisY.Title, Font);
            g.TranslateTransform(4, plot.Top + (plot.Height + yTitle.Width) / 2);
            if (area.AxisY.TextOrientation == TextOrientation.Rotated270)
                g.RotateTransform(270);
            g.DrawString(area.AxisY.Title, Font, Brushes.Black, 0, 0);
            g.Restore(state);

            g.SetClip(plot);
            foreach (Series series in Series)
            {
                List<PointF> points = new List<PointF>();
                foreach (PointF p in series.Points)
                {
                    points.Add(new PointF(
                        (float)(plot.Left + (p.X - xMin) / (xMax - xMin) * plot.Width),
                        (float)(plot.Bottom - (p.Y - yMin) / (yMax - yMin) * plot.Height)));
                }
                using (Pen pen = new Pen(series.Color, 2))
                {
                    if (points.Count > 1)
                        g.DrawLines(pen, points.ToArray());
                    if (series.MarkerStyle == MarkerStyle.Cross)
                    {
                        foreach (PointF p in points)
                        {
                            g.DrawLine(pen, p.X - 4, p.Y - 4, p.X + 4, p.Y + 4);
                            g.DrawLine(pen, p.X - 4, p.Y + 4, p.X + 4, p.Y - 4);
                        }
                    }
                }
            }
            g.ResetClip();
        }

        // Axis limits as set, else the range of the points
        private void Limits(Axis axis, bool bX, out double min, out double max)
        {
            min = axis.Minimum;
            max = axis.Maximum;
            // Unset limits take the exact range of the points here, unlike the library, which by
            // default rounds automatic limits out to whole intervals and starts the axis from
            // zero.
            if (double.IsNaN(min) || double.IsNaN(max))
            {
                double low = double.MaxValue, high = double.MinValue;
                foreach (Series series in Series)
                {
                    foreach (PointF p in series.Points)
                    {
                        low = Math.Min(low, bX ? p.X : p.Y);
                        high = Math.Max(high, bX ? p.X : p.Y);
                    }
                }
                if (double.IsNaN(min))
                    min = low == double.MaxValue ? 0 : low;
                if (double.IsNaN(max))
                    max = high == double.MinValue ? 1 : high;
            }
            if (max <= min)
                max = min + 1;
        }
    }
}
