/*
 * Lists and converts DigitalCharacterStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class DigitalCharacterStyleConverter: StaticValuesTypeConverter
{
  public DigitalCharacterStyleConverter()
    : base(typeof(DigitalCharacterStyle))
  {
  }
}
