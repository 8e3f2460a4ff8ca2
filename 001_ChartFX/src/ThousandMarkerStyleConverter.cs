/*
 * Lists and converts ThousandMarkerStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge.Customization;

class ThousandMarkerStyleConverter: StaticValuesTypeConverter
{
  public ThousandMarkerStyleConverter()
    : base(typeof(ThousandMarkerStyle))
  {
  }
}
