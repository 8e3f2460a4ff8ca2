using SysaVo.ChartFX.Base;
using System.Drawing;

internal partial class SizeData : IPersistable
{
    private System.Drawing.SizeF size;

    private SizeData(System.Drawing.SizeF size)
    {
        this.size = size;
    }

    public static void SerializeSize(bool read, IPersistBase impl, ref System.Drawing.SizeF array, string tag)
    {
        SizeData data = new SizeData(array);
        data = (SizeData) impl.Serialize(tag, data, null, ObjFlags.Inline);
        if (!read)
        {
            array = data.size;
        }
    }
}
