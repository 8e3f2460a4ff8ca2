/*
 * Lists and converts FillerStyle values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class FillerStyleConverter: StaticValuesTypeConverter
{
  public FillerStyleConverter()
    : base(typeof(FillerStyle))
  {
  }
}
