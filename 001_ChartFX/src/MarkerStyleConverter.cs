/*
 * Lists and converts MarkerStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class MarkerStyleConverter: StaticValuesTypeConverter
{
  public MarkerStyleConverter()
    : base(typeof(MarkerStyle))
  {
  }
}
