/*
 * Lists the designer property categories, numbered consecutively from Layout at zero.
 */
namespace ChartFX.WinForms.Gauge.Designer
{
    internal enum EldevexCategoryType
    {
        Layout = 0,
        Appearance = 1,
        Behavior = 2,
        InnerGauge = 3,
        Data = 4,
        Tickmarks = 5,
    }
}
