/*
 * Carries a GDI+ ColorBlend through the persistence interface as a count followed by numbered
 * Color and Position entries. SerializeBlend builds the wrapper. When read is true, it copies the
 * blend's arrays and passes them to impl. When read is false, it starts empty, lets Serialize
 * allocate and fill arrays from the values impl hands back, and then builds a new ColorBlend from
 * them.
 */
using SysaVo.ChartFX.Base;
using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed class ColorBlendData : IPersistable
{
    private Color[] colors;
    private float[] positions;

    private ColorBlendData(ColorBlend blend)
    {
        // The arrays are copied so later edits to the caller's blend do not change what is passed
        // to impl. The blend and both of its arrays must be non-null.
        this.colors = (Color[]) blend.Colors.Clone();
        this.positions = (float[]) blend.Positions.Clone();
    }

    private ColorBlendData()
    {
        this.colors = null;
        this.positions = null;
    }

    void IPersistable.Serialize(bool read, IPersistBase impl)
    {
        int count = 0;
        if (read)
        {
            count = this.colors.Length;
        }
        impl.Serialize("Count", ref count, 0);
        if (!read)
        {
            this.colors = new Color[count];
            this.positions = new float[count];
        }
        for (int i = 0; i < count; i++)
        {
            Color color = read ? this.colors[i] : Color.Empty;
            float position = read ? this.positions[i] : 0f;
            impl.Serialize("Color" + i, ref color);
            impl.Serialize("Position" + i, ref position, 0f);
            if (!read)
            {
                this.colors[i] = color;
                this.positions[i] = position;
            }
        }
    }

    public static void SerializeBlend(bool read, IPersistBase impl, ref ColorBlend array, string tag)
    {
        ColorBlendData data = read ? new ColorBlendData(array) : new ColorBlendData();
        impl.Serialize(tag, data, null, ObjFlags.None);
        if (!read)
        {
            array = new ColorBlend(data.colors.Length);
            array.Colors = data.colors;
            array.Positions = data.positions;
        }
    }
}
