/*
 * Persistable outline description made of a color and a pen thickness, with Color.Empty and 1 as
 * the defaults.
 */
using SysaVo.ChartFX.Base;
using System.Drawing;

internal sealed class OutlineStyle : IPersistable
{
    private System.Drawing.Color color;
    private float thickness;

    public OutlineStyle() : this(System.Drawing.Color.Empty, 1f)
    {
    }

    public OutlineStyle(System.Drawing.Color color, float thickness)
    {
        this.thickness = thickness;
        this.color = color;
    }

    void IPersistable.Serialize(bool read, IPersistBase impl)
    {
        impl.Serialize("Color", ref this.color);
        // The default passed here is the same 1 that the parameterless constructor uses.
        impl.Serialize("Thickness", ref this.thickness, 1f);
    }

    public System.Drawing.Color Color
    {
        get
        {
            return this.color;
        }
    }

    public float Thickness
    {
        get
        {
            return this.thickness;
        }
    }
}
