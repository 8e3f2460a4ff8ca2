/*
 * Lists and converts NeedleStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class NeedleStyleConverter: StaticValuesTypeConverter
{
  public NeedleStyleConverter()
    : base(typeof(NeedleStyle))
  {
  }
}
