/*
 * Lists and converts TickmarkStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class TickmarkStyleConverter: StaticValuesTypeConverter
{
  public TickmarkStyleConverter()
    : base(typeof(TickmarkStyle))
  {
  }
}
