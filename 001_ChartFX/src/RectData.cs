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
        impl.Serialize(tag, data, null, ObjFlags.Inline);
        if (!read)
        {
            array = data.rect;
        }
    }
}
