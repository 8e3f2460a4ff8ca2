/*
 * Stands in for the chart control's adornments that the program's designer gives each chart: a
 * GradientBackground (ColorFrom, ColorTo, EffectArea) and a SimpleBorder built from a
 * SimpleBorderType and a colour. The chart paints its background from ColorFrom down to ColorTo
 * and its outline in the border colour; EffectArea is only kept.
 */
using System.Drawing;

namespace ChartFX.WinForms.Adornments
{
    public class GradientBackground
    {
        public Color ColorFrom { get; set; }
        public Color ColorTo { get; set; }
        public int EffectArea { get; set; }
    }

    public enum SimpleBorderType
    {
        Color
    }

    public class SimpleBorder
    {
        public SimpleBorder(SimpleBorderType type, Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
