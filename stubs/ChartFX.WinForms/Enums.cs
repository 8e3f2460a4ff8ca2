/*
 * Stands in for the chart control's enumerations, with the values the program's designer and code
 * set: the chart type of a chart or series (Gallery.Lines, Gallery.Bar), AxesStyle.NoIntersection,
 * AxisPosition.Near (Far is the second Y axis's own side) and FillMode.Solid.
 */
namespace ChartFX.WinForms
{
    /// <summary>
    /// How a series is drawn: a line through its points, or a bar per point.
    /// </summary>
    public enum Gallery
    {
        Lines,
        Bar
    }

    public enum AxesStyle
    {
        NoIntersection
    }

    /// <summary>
    /// The side of the plot area a Y axis is drawn on: Near is the left, Far the right.
    /// </summary>
    public enum AxisPosition
    {
        Near,
        Far
    }

    public enum FillMode
    {
        Solid
    }
}
