/*
 * Carries a SizeF through the persistence interface as Width and Height, both defaulting to 0.
 */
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
        // When read is false, the caller's size is taken from the object impl returns, not from
        // the wrapper passed in.
        data = (SizeData) impl.Serialize(tag, data, null, ObjFlags.Inline);
        if (!read)
        {
            array = data.size;
        }
    }

    void IPersistable.Serialize(bool read, IPersistBase impl)
    {
        float width = this.size.Width;
        float height = this.size.Height;
        impl.Serialize("Width", ref width, 0f);
        impl.Serialize("Height", ref height, 0f);
        this.size = new System.Drawing.SizeF(width, height);
    }
}
