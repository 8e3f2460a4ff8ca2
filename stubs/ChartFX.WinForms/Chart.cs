/*
 * Stands in for the chart control the program's main window shows its sample history in (seven
 * charts). The program binds a chart to a list through DataSource and a ListProvider and redraws
 * it with DataSourceSettings.ReloadData(), or fills it point by point through Data.Labels and
 * Data.Y (the disk chart); it sets the Y range through AxisY, AxisY2 and Panes[i].AxisY (Min and
 * Max, double.MinValue meaning "follow the data"), the chart type through Gallery and the
 * series' attributes, a tooltip pattern through ToolTipFormat (%v value, %s series, %l label,
 * %% a percent sign), and a title through MainPane.Title.Text. This Chart draws all of that: each
 * series as a line or as bars over the plot area, the visible axes' labels, the title, and the
 * tooltip of the point under the mouse. Its other designer settings are kept as plain properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using ChartFX.WinForms.Adornments;

namespace ChartFX.WinForms
{
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// Series colours by series index; the program's captions name the second series red.
        /// </summary>
        private static readonly Color[] seriesColors = { Color.RoyalBlue, Color.Red, Color.ForestGreen, Color.DarkOrange, Color.Purple };

        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Where each point was drawn at the last paint, for the tooltip.
        /// </summary>
        private readonly List<(RectangleF Area, int Series, int Point)> pointAreas = new List<(RectangleF, int, int)>();
        private object dataSource;
        private string shownToolTip;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Data = new ChartData(this);
            DataSourceSettings = new DataSourceSettings(this);
            Panes = new ReadOnlyCollection<Pane>(new[] { new Pane() });
            AxisY2.Position = AxisPosition.Far;
        }

        /// <summary>
        /// Settings for every series that its own SeriesAttributes leave unset.
        /// </summary>
        public SeriesAttributes AllSeries { get; } = new SeriesAttributes();
        public AxesStyle AxesStyle { get; set; }
        /// <summary>
        /// Shows the point labels under the plot area while Visible.
        /// </summary>
        public Axis AxisX { get; } = new Axis();
        /// <summary>
        /// The axis the series are drawn against: the main pane's.
        /// </summary>
        public Axis AxisY
        {
            get { return MainPane.AxisY; }
        }
        /// <summary>
        /// A second scale with no series of its own, drawn only while both its bounds are set.
        /// </summary>
        public Axis AxisY2 { get; } = new Axis();
        public GradientBackground Background { get; set; }
        public SimpleBorder Border { get; set; }
        public bool ContextMenus { get; set; } = true;
        public ChartData Data { get; }
        /// <summary>
        /// A ListProvider, or null. Setting it loads its data at once.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataSourceSettings.ReloadData();
            }
        }
        public DataSourceSettings DataSourceSettings { get; }
        /// <summary>
        /// The chart type of every series whose attributes set none.
        /// </summary>
        public Gallery Gallery { get; set; }
        public Highlight Highlight { get; } = new Highlight();
        public LegendBox LegendBox { get; } = new LegendBox();
        public Pane MainPane
        {
            get { return Panes[0]; }
        }
        public ReadOnlyCollection<Pane> Panes { get; }
        public Personalize Personalize { get; } = new Personalize();
        /// <summary>
        /// The colour of the plot area's frame.
        /// </summary>
        public Color PlotAreaColor { get; set; }
        public PlotAreaMargin PlotAreaMargin { get; } = new PlotAreaMargin();
        /// <summary>
        /// The attributes of series 0, 1, ... in data order.
        /// </summary>
        public List<SeriesAttributes> Series { get; } = new List<SeriesAttributes>();
        public string ToolTipFormat { get; set; } = "%v";

        /// <summary>
        /// The designer brackets its settings with BeginInit and EndInit; nothing waits for them.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            Rectangle bounds = ClientRectangle;
            pointAreas.Clear();
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            if (Background != null)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, Background.ColorFrom, Background.ColorTo, LinearGradientMode.Vertical))
                {
                    graphics.FillRectangle(brush, bounds);
                }
            }
            else
            {
                graphics.Clear(BackColor);
            }

            using (SolidBrush textBrush = new SolidBrush(ForeColor))
            {
                RectangleF plot = RectangleF.FromLTRB(bounds.Left + PlotAreaMargin.Left, bounds.Top + PlotAreaMargin.Top,
                                                      bounds.Right - PlotAreaMargin.Right, bounds.Bottom - PlotAreaMargin.Bottom);
                Title title = MainPane.Title;
                if (!string.IsNullOrEmpty(title.Text))
                {
                    Font titleFont = title.Font ?? Font;
                    RectangleF titleArea = new RectangleF(bounds.Left, bounds.Top, bounds.Width, titleFont.GetHeight(graphics));
                    using (SolidBrush backBrush = new SolidBrush(title.BackColor))
                    using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                    {
                        graphics.FillRectangle(backBrush, titleArea);
                        graphics.DrawString(title.Text, titleFont, textBrush, titleArea, format);
                    }
                    plot = RectangleF.FromLTRB(plot.Left, Math.Max(plot.Top, titleArea.Bottom), plot.Right, plot.Bottom);
                }

                int pointCount = Data.PointCount;
                double min, max, min2, max2;
                bool showY = AxisRange(AxisY, true, out min, out max) && AxisY.Visible;
                bool showY2 = AxisRange(AxisY2, false, out min2, out max2) && AxisY2.Visible;
                Font xFont = AxisX.Font ?? Font;
                if (AxisX.Visible && pointCount > 0)
                {
                    plot.Height -= xFont.GetHeight(graphics);
                }
                plot = ReserveAxisSpace(graphics, plot, AxisY, showY, min, max);
                plot = ReserveAxisSpace(graphics, plot, AxisY2, showY2, min2, max2);
                if (plot.Width > 0 && plot.Height > 0)
                {
                    using (SolidBrush plotBrush = new SolidBrush(MainPane.BackColor))
                    {
                        graphics.FillRectangle(plotBrush, plot);
                    }
                    if (showY)
                    {
                        DrawAxisLabels(graphics, textBrush, plot, AxisY, min, max);
                    }
                    if (showY2)
                    {
                        DrawAxisLabels(graphics, textBrush, plot, AxisY2, min2, max2);
                    }
                    if (pointCount > 0)
                    {
                        DrawSeries(graphics, plot, pointCount, min, max);
                        if (AxisX.Visible)
                        {
                            DrawPointLabels(graphics, textBrush, xFont, plot, pointCount);
                        }
                    }
                    if (!PlotAreaColor.IsEmpty)
                    {
                        using (Pen framePen = new Pen(PlotAreaColor))
                        {
                            graphics.DrawRectangle(framePen, plot.X, plot.Y, plot.Width, plot.Height);
                        }
                    }
                }
            }

            if (Border != null)
            {
                using (Pen borderPen = new Pen(Border.Color))
                {
                    graphics.DrawRectangle(borderPen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string text = null;
            foreach ((RectangleF Area, int Series, int Point) drawn in pointAreas)
            {
                if (drawn.Area.Contains(e.Location))
                {
                    text = FormatToolTip(drawn.Series, drawn.Point);
                    break;
                }
            }
            if (text == shownToolTip)
            {
                return;
            }
            shownToolTip = text;
            if (text == null)
            {
                toolTip.Hide(this);
            }
            else
            {
                toolTip.Show(text, this, e.X + 12, e.Y + 18);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            shownToolTip = null;
            toolTip.Hide(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills ToolTipFormat in for one point: %v its value, %s its series' name, %l its label,
        /// %% a percent sign.
        /// </summary>
        private string FormatToolTip(int series, int point)
        {
            string format = ToolTipFormat ?? string.Empty;
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < format.Length; i++)
            {
                char next = i + 1 < format.Length ? format[i + 1] : '\0';
                if (format[i] != '%' || (next != 'v' && next != 's' && next != 'l' && next != '%'))
                {
                    text.Append(format[i]);
                    continue;
                }
                i++;
                if (next == 'v')
                {
                    text.Append(FormatValue(Data.Value(series, point)));
                }
                else if (next == 's')
                {
                    text.Append(SeriesName(series));
                }
                else if (next == 'l')
                {
                    text.Append(PointLabel(point));
                }
                else
                {
                    text.Append('%');
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// The series' attribute Text, else the name its data source gave it.
        /// </summary>
        private string SeriesName(int series)
        {
            if (series < Series.Count && !string.IsNullOrEmpty(Series[series].Text))
            {
                return Series[series].Text;
            }
            return series < Data.seriesNames.Count ? Data.seriesNames[series] : null;
        }

        /// <summary>
        /// The point's label, else its number counted from 1.
        /// </summary>
        private string PointLabel(int point)
        {
            return Data.Labels[point] ?? (point + 1).ToString();
        }

        private static string FormatValue(double value)
        {
            return value.ToString("#,0.##");
        }

        /// <summary>
        /// Resolves an axis's bounds. A bound left at double.MinValue follows the data: the lower
        /// one takes the smallest value or 0, whichever is less, the upper one the largest value
        /// rounded up to a half power of ten. An axis without series needs both bounds set.
        /// </summary>
        private bool AxisRange(Axis axis, bool holdsSeries, out double min, out double max)
        {
            min = axis.Min;
            max = axis.Max;
            bool automaticMin = min == Axis.Automatic;
            bool automaticMax = max == Axis.Automatic;
            if ((automaticMin || automaticMax) && !holdsSeries)
            {
                return false;
            }
            double lowest = 0;
            double highest = 0;
            foreach (List<double> values in Data.values)
            {
                foreach (double value in values)
                {
                    if (!double.IsNaN(value))
                    {
                        lowest = Math.Min(lowest, value);
                        highest = Math.Max(highest, value);
                    }
                }
            }
            if (automaticMin)
            {
                min = lowest;
            }
            if (automaticMax)
            {
                max = highest;
                if (highest > 0)
                {
                    double step = Math.Pow(10, Math.Floor(Math.Log10(highest))) / 2;
                    max = Math.Ceiling(highest / step) * step;
                }
            }
            if (max <= min)
            {
                max = min + 1;
            }
            return true;
        }

        private static string[] AxisLabels(double min, double max)
        {
            return new[] { FormatValue(min), FormatValue((min + max) / 2), FormatValue(max) };
        }

        /// <summary>
        /// Takes the width of a shown axis's labels off the plot area's side the axis is on.
        /// </summary>
        private RectangleF ReserveAxisSpace(Graphics graphics, RectangleF plot, Axis axis, bool shown, double min, double max)
        {
            if (!shown)
            {
                return plot;
            }
            float width = 2;
            foreach (string label in AxisLabels(min, max))
            {
                width = Math.Max(width, graphics.MeasureString(label, axis.Font ?? Font).Width + 2);
            }
            if (axis.Position == AxisPosition.Near)
            {
                return RectangleF.FromLTRB(plot.Left + width, plot.Top, plot.Right, plot.Bottom);
            }
            return RectangleF.FromLTRB(plot.Left, plot.Top, plot.Right - width, plot.Bottom);
        }

        private void DrawAxisLabels(Graphics graphics, Brush textBrush, RectangleF plot, Axis axis, double min, double max)
        {
            Font font = axis.Font ?? Font;
            string[] labels = AxisLabels(min, max);
            double[] values = { min, (min + max) / 2, max };
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                format.Alignment = axis.Position == AxisPosition.Near ? StringAlignment.Far : StringAlignment.Near;
                float x = axis.Position == AxisPosition.Near ? plot.Left - 1 : plot.Right + 1;
                for (int i = 0; i < labels.Length; i++)
                {
                    graphics.DrawString(labels[i], font, textBrush, x, ToY(values[i], plot, min, max), format);
                }
            }
        }

        private void DrawPointLabels(Graphics graphics, Brush textBrush, Font font, RectangleF plot, int pointCount)
        {
            float slot = plot.Width / pointCount;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center })
            {
                for (int point = 0; point < pointCount; point++)
                {
                    RectangleF area = new RectangleF(plot.Left + slot * point, plot.Bottom, slot, font.GetHeight(graphics));
                    graphics.DrawString(PointLabel(point), font, textBrush, area, format);
                }
            }
        }

        /// <summary>
        /// Draws every series against the Y range min..max, each point in its own slot across the
        /// plot area: a line series through the slots' centres with a dot on each point, a bar
        /// series as bars from zero (or the nearer range end) side by side with the other bar
        /// series in each slot.
        /// </summary>
        private void DrawSeries(Graphics graphics, RectangleF plot, int pointCount, double min, double max)
        {
            float slot = plot.Width / pointCount;
            List<int> barSeries = new List<int>();
            for (int series = 0; series < Data.SeriesCount; series++)
            {
                if (SeriesGallery(series) == Gallery.Bar)
                {
                    barSeries.Add(series);
                }
            }
            float barWidth = barSeries.Count > 0 ? slot * 0.7f / barSeries.Count : 0;
            float baseline = ToY(Math.Max(min, Math.Min(max, 0)), plot, min, max);

            GraphicsState state = graphics.Save();
            graphics.SetClip(plot);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int series = 0; series < Data.SeriesCount; series++)
            {
                SeriesAttributes attributes = series < Series.Count ? Series[series] : AllSeries;
                Color color = seriesColors[series % seriesColors.Length];
                int barIndex = barSeries.IndexOf(series);
                List<PointF> linePoints = new List<PointF>();
                using (SolidBrush brush = new SolidBrush(color))
                using (Pen pen = new Pen(color, attributes.Line.Width))
                {
                    for (int point = 0; point < pointCount; point++)
                    {
                        double value = Data.Value(series, point);
                        if (double.IsNaN(value))
                        {
                            continue;
                        }
                        float y = ToY(value, plot, min, max);
                        if (barIndex >= 0)
                        {
                            RectangleF bar = RectangleF.FromLTRB(plot.Left + slot * point + slot * 0.15f + barWidth * barIndex, Math.Min(y, baseline),
                                                                 plot.Left + slot * point + slot * 0.15f + barWidth * (barIndex + 1), Math.Max(y, baseline));
                            graphics.FillRectangle(brush, bar);
                            pointAreas.Add((bar, series, point));
                        }
                        else
                        {
                            linePoints.Add(new PointF(plot.Left + slot * (point + 0.5f), y));
                            pointAreas.Add((new RectangleF(linePoints[linePoints.Count - 1].X - 4, y - 4, 8, 8), series, point));
                        }
                    }
                    if (linePoints.Count > 1)
                    {
                        graphics.DrawLines(pen, linePoints.ToArray());
                    }
                    float radius = attributes.MarkerSizeIfSet ?? AllSeries.MarkerSize;
                    foreach (PointF linePoint in linePoints)
                    {
                        graphics.FillEllipse(brush, linePoint.X - radius, linePoint.Y - radius, radius * 2, radius * 2);
                    }
                }
            }
            graphics.Restore(state);
        }

        private Gallery SeriesGallery(int series)
        {
            return (series < Series.Count ? Series[series].GalleryIfSet : null) ?? Gallery;
        }

        /// <summary>
        /// The pixel row of a value; values far outside the range stop a plot height beyond it.
        /// </summary>
        private static float ToY(double value, RectangleF plot, double min, double max)
        {
            double y = plot.Bottom - (value - min) / (max - min) * plot.Height;
            return (float)Math.Max(plot.Top - plot.Height, Math.Min(plot.Bottom + plot.Height, y));
        }
    }
}
