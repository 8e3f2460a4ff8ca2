/*
 * Lists and converts RadialBorderStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class RadialBorderStyleConverter: StaticValuesTypeConverter
{
  public RadialBorderStyleConverter()
    : base(typeof(RadialBorderStyle))
  {
  }
}
