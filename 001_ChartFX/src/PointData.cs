/*
 * Carries a PointF through the persistence interface as X and Y values, each with its own default.
 * SerializePoint wraps the point and hands it to impl. When read is false, it copies the point
 * from the object impl returns into the caller's variable.
 */
using SysaVo.ChartFX.Base;
using System.Drawing;

internal partial class PointData : IPersistable
{
    private PointF point;
    private PointF defaultPoint;

    public PointData(PointF point, PointF defaultPoint)
    {
        this.point = point;
        this.defaultPoint = defaultPoint;
    }

    public PointData() : this(PointF.Empty, PointF.Empty)
    {
    }

    public static void SerializePoint(bool read, IPersistBase impl, ref PointF array, string tag)
    {
        // Overload that uses PointF.Empty as the default for both coordinates.
        SerializePoint(read, impl, ref array, tag, PointF.Empty);
    }

    public static void SerializePoint(bool read, IPersistBase impl, ref PointF array, string tag, PointF def)
    {
        PointData data = new PointData(array, def);
        data = (PointData) impl.Serialize(tag, data, null, ObjFlags.Inline);
        if (!read)
        {
            array = data.point;
        }
    }

    void IPersistable.Serialize(bool read, IPersistBase impl)
    {
        float x = this.point.X;
        float y = this.point.Y;
        impl.Serialize("X", ref x, this.defaultPoint.X);
        impl.Serialize("Y", ref y, this.defaultPoint.Y);
        this.point = new PointF(x, y);
    }
}
