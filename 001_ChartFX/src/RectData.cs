/*
 * Carries a RectangleF through the persistence interface as X, Y, Width and Height, each
 * defaulting to 0.
 */
using SysaVo.ChartFX.Base;
using System.Drawing;

internal partial class RectData : IPersistable
{
    private RectangleF rect;

    private RectData(RectangleF rect)
    {
        this.rect = rect;
    }

    public static void SerializeRect(bool read, IPersistBase impl, ref RectangleF array, string tag)
    {
        RectData data = new RectData(array);
        // The object impl returns is not used. When read is false, the result is read back from
        // this same wrapper, which Serialize rebuilds from the four values.
        impl.Serialize(tag, data, null, ObjFlags.Inline);
        if (!read)
        {
            array = data.rect;
        }
    }

    void IPersistable.Serialize(bool read, IPersistBase impl)
    {
        float x = this.rect.X;
        float y = this.rect.Y;
        float width = this.rect.Width;
        float height = this.rect.Height;
        impl.Serialize("X", ref x, 0f);
        impl.Serialize("Y", ref y, 0f);
        impl.Serialize("Width", ref width, 0f);
        impl.Serialize("Height", ref height, 0f);
        this.rect = new RectangleF(x, y, width, height);
    }
}
