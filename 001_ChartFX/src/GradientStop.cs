/*
 * Holds one gradient stop (offset, color and opacity), loaded either through the persistence
 * interface or from an SVG-style XML stop element. The XML constructor starts from defaults, reads
 * the attributes, then moves the reader to the next content node. ComputeBlendColor turns the stop
 * into the ARGB color used in a ColorBlend, taking the enclosing shape's blending mode and opacity
 * into account.
 */
using ChartFX.WinForms.Gauge.VectorialEngine;
using SysaVo.ChartFX.Base;
using System.Drawing;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.Xml;

internal partial class GradientStop : IPersistable
{
    private float offset;
    private System.Drawing.Color color;
    private Opacity opacity;

    public GradientStop() : this(0f, Color.Black, Opacity.Default)
    {
    }

    public GradientStop(float offset, System.Drawing.Color color, Opacity alpha)
    {
        this.offset = offset;
        this.color = color;
        this.opacity = alpha;
    }

    public GradientStop(XmlReader reader, GroupStyle style) : this()
    {
        if (reader.MoveToFirstAttribute())
        {
            this.ReadAttributes(reader, style);
            // Moves past the element whose attributes were just read. When the element has no
            // attributes, the reader is left where it was.
            reader.Read();
            reader.MoveToContent();
        }
    }

    void IPersistable.Serialize(bool read, IPersistBase impl)
    {
        impl.Serialize("Offset", ref this.offset, 0f);
        impl.Serialize("Color", ref this.color);
        this.opacity = (Opacity) impl.Serialize("Opacity", this.opacity, null, ObjFlags.None);
    }

    /// <summary>
    /// Gets the offset.
    /// </summary>
    /// <value>The offset.</value>
    public float Offset
    {
        get
        {
            return this.offset;
        }
    }

    /// <summary>
    /// Gets the color.
    /// </summary>
    /// <value>The color.</value>
    public System.Drawing.Color Color
    {
        get
        {
            return this.color;
        }
    }

    /// <summary>
    /// Gets the opacity.
    /// </summary>
    /// <value>The opacity.</value>
    public Opacity Opacity
    {
        get
        {
            return this.opacity;
        }
    }

    /// <summary>
    /// Gets the resulting color.
    /// </summary>
    /// <param name="colorScope">The color scope.</param>
    /// <returns>The resulting color.</returns>
    public System.Drawing.Color ComputeBlendColor(ShapePath colorScope)
    {
        // Multiply and Screen ignore the stop's own opacity and use only its blue channel. With
        // scope opacity 1 and B = 55, Multiply gives black at alpha 200 and Screen gives white at
        // alpha 55.
        switch (colorScope.GetBlendingMode())
        {
            case AdobeBlendingMode.Multiply:
                return System.Drawing.Color.FromArgb(((byte) (colorScope.Opacity.Value() * (255f - this.color.B))), Color.Black);

            case AdobeBlendingMode.Screen:
                return System.Drawing.Color.FromArgb(((byte) (colorScope.Opacity.Value() * this.color.B)), Color.White);
        }
        // Other modes keep the stop's RGB and multiply both opacities by 255, truncated by the
        // byte cast: 0.5 * 0.5 * 255 = 63.75 gives alpha 63.
        return System.Drawing.Color.FromArgb(((byte) ((this.opacity.Value() * colorScope.Opacity.Value()) * 255f)), this.color);
    }

    private void ReadAttributes(XmlReader reader, GroupStyle style)
    {
        // The group's opacity is the starting point, so stop-opacity below scales it rather than
        // replacing it.
        this.opacity = style.Opacity();
        do
        {
            switch (reader.Name)
            {
                case "offset":
                    string offsetText = reader.Value.Trim();
                    // Percent offsets are divided by 100, so "40%" becomes 0.4. Plain numbers are
                    // taken as they are. Both are parsed with the invariant culture.
                    this.offset = offsetText.EndsWith("%")
                        ? float.Parse(offsetText.TrimEnd('%'), CultureInfo.InvariantCulture) / 100f
                        : float.Parse(offsetText, CultureInfo.InvariantCulture);
                    break;

                case "style":
                    string stopColor = SvgUtils.GetAttributeValue(reader.Value, "stop-color:");
                    if (stopColor != null)
                        this.color = SvgUtils.ParseColor(stopColor);
                    string stopOpacity = SvgUtils.GetAttributeValue(reader.Value, "stop-opacity:");
                    if (stopOpacity != null)
                        this.opacity.Multiply(new Opacity(float.Parse(stopOpacity, CultureInfo.InvariantCulture)));
                    break;
            }
        } while (reader.MoveToNextAttribute());
    }
}
