/*
 * Carries a GDI+ Matrix through the persistence interface as a MatrixExists flag and, when that
 * flag is set, its six elements. When read is true, a null matrix passes only the flag. When read
 * is false, SerializeMatrix builds a new Matrix only if elements came back; otherwise the caller's
 * reference is left untouched.
 */
using SysaVo.ChartFX.Base;
using System.Drawing.Drawing2D;

internal sealed class MatrixData : IPersistable
{
    private float[] elements;

    private MatrixData(Matrix matrix)
    {
        if (matrix != null)
        {
            this.elements = (float[]) matrix.Elements.Clone();
        }
    }

    private MatrixData()
    {
        this.elements = null;
    }

    void IPersistable.Serialize(bool read, IPersistBase impl)
    {
        bool matrixExists = this.elements != null;
        impl.Serialize("MatrixExists", ref matrixExists, false);
        if (matrixExists)
        {
            if (!read)
            {
                // The six slots match the arguments the Matrix constructor takes below, in the
                // same order.
                this.elements = new float[6];
            }
            for (int i = 0; i < 6; i++)
            {
                float element = this.elements[i];
                impl.Serialize("Element" + i, ref element, 0f);
                this.elements[i] = element;
            }
        }
    }

    public static void SerializeMatrix(bool read, IPersistBase impl, ref Matrix array, string tag)
    {
        MatrixData data = read ? new MatrixData(array) : new MatrixData();
        impl.Serialize(tag, data, null, ObjFlags.None);
        if (!read && (data.elements != null))
        {
            array = new Matrix(data.elements[0], data.elements[1], data.elements[2], data.elements[3], data.elements[4], data.elements[5]);
        }
    }
}
