/*
 * Lists and converts DecimalDotStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge.Customization;

class DecimalDotStyleConverter: StaticValuesTypeConverter
{
  public DecimalDotStyleConverter()
    : base(typeof(DecimalDotStyle))
  {
  }
}
