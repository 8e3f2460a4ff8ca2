/*
 * Lists and converts Palette values by name through StaticValuesTypeConverter.
 */
using ChartFX.WinForms.Gauge;

class PaletteConverter: StaticValuesTypeConverter
{
  public PaletteConverter()
    : base(typeof(Palette))
  {
  }
}
