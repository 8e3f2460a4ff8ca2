/*
 * Lists and converts LinearBorderStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class LinearBorderStyleConverter: StaticValuesTypeConverter
{
  public LinearBorderStyleConverter()
    : base(typeof(LinearBorderStyle))
  {
  }
}
