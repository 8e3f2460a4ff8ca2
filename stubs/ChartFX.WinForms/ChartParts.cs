/*
 * Stands in for the setting objects the program reaches through a chart: its axes (Visible, Font,
 * Min, Max, Position), its pane with the pane's own Y axis and title, the plot-area margins, the
 * series attributes (Gallery, Line.Width, MarkerSize, Text, FillMode) and the Highlight, LegendBox
 * and Personalize settings of the designer. Chart reads the axes, pane, title, margins and series
 * attributes when it draws; FillMode, Separation, Highlight, LegendBox and Personalize are only
 * kept.
 */
using System.Drawing;

namespace ChartFX.WinForms
{
    public class Axis
    {
        /// <summary>
        /// Min or Max at double.MinValue (the start value) means the bound follows the data.
        /// </summary>
        internal const double Automatic = double.MinValue;

        public bool Visible { get; set; } = true;
        /// <summary>
        /// The labels' font; null draws them in the chart's font.
        /// </summary>
        public Font Font { get; set; }
        public double Min { get; set; } = Automatic;
        public double Max { get; set; } = Automatic;
        public AxisPosition Position { get; set; }
    }

    public class Pane
    {
        public Axis AxisY { get; } = new Axis();
        /// <summary>
        /// The fill of the plot area.
        /// </summary>
        public Color BackColor { get; set; } = Color.White;
        public int Separation { get; set; }
        public Title Title { get; } = new Title();
    }

    /// <summary>
    /// A line of text drawn across the top of the chart; nothing is drawn while Text is empty.
    /// </summary>
    public class Title
    {
        public Color BackColor { get; set; } = Color.Transparent;
        public Font Font { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// The space in pixels left free on each side of the plot area.
    /// </summary>
    public class PlotAreaMargin
    {
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Left { get; set; }
        public int Right { get; set; }
    }

    /// <summary>
    /// How one series is drawn. A setting left unset on a series falls back to the chart: its
    /// Gallery, and the MarkerSize of its AllSeries.
    /// </summary>
    public class SeriesAttributes
    {
        private Gallery? gallery;
        private short? markerSize;

        public FillMode FillMode { get; set; }
        public Gallery Gallery
        {
            get { return gallery ?? Gallery.Lines; }
            set { gallery = value; }
        }
        public LineAttributes Line { get; } = new LineAttributes();
        /// <summary>
        /// The radius in pixels of the dot drawn on each point of a line.
        /// </summary>
        public short MarkerSize
        {
            get { return markerSize ?? 2; }
            set { markerSize = value; }
        }
        /// <summary>
        /// The series name given by %s in the chart's ToolTipFormat.
        /// </summary>
        public string Text { get; set; }

        internal Gallery? GalleryIfSet
        {
            get { return gallery; }
        }
        internal short? MarkerSizeIfSet
        {
            get { return markerSize; }
        }
    }

    public class LineAttributes
    {
        public short Width { get; set; } = 1;
    }

    public class Highlight
    {
        public bool Enabled { get; set; } = true;
    }

    public class LegendBox
    {
        public bool Visible { get; set; } = true;
    }

    public class Personalize
    {
        public string Name { get; set; }
    }
}
