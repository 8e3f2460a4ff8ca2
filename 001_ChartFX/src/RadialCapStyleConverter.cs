/*
 * Lists and converts RadialCapStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class RadialCapStyleConverter: StaticValuesTypeConverter
{
  public RadialCapStyleConverter()
      : base(typeof(RadialCapStyle))
  {
  }
}
