using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.VectorialEngine;

internal class SvgUtils
{
    private const int RoundingDigits = 2;

    public static float RoundToTwoDecimals(float A_0)
    {
        return (float)Math.Round((double)A_0, SvgUtils.RoundingDigits);
    }

    public static PointF RoundPoint(PointF A_0)
    {
        return new PointF(RoundToTwoDecimals(A_0.X), RoundToTwoDecimals(A_0.Y));
    }

    public static Matrix ParseMatrix(string A_0)
    {
        Matrix matrix;
        if (A_0.StartsWith("matrix("))
        {
            int startIndex = 7;
            float m11 = ParseNumber(A_0, ref startIndex);
            float m12 = ParseNumber(A_0, ref startIndex);
            float m21 = ParseNumber(A_0, ref startIndex);
            float m22 = ParseNumber(A_0, ref startIndex);
            float dx = ParseNumber(A_0, ref startIndex);
            float dy = ParseNumber(A_0, ref startIndex);

            matrix = new Matrix(m11, m12, m21, m22, dx, dy);
        }
        else
        {
            matrix = new Matrix();
            matrix.Reset();
        }
        return matrix;
    }

    public static float ParseNumber(string A_0, ref int A_1)
    {
        int startIndex = A_1;
        int i;
        for (i = startIndex; i < A_0.Length; i++)
        {
            char c = A_0[i];
            if (c >= '0' && c <= '9')
                continue;

            switch (c)
            {
                case '.':
                case 'e':
                    continue;
                case '-':
                    if ((i == startIndex) || (A_0[i - 1] == 'e')) continue;
                    break;
            }
            break;
        }

        string nb = A_0.Substring(A_1, i - A_1);
        float ret = float.Parse(nb, CultureInfo.InvariantCulture);
        A_1 = i;

        if (A_1 < A_0.Length)
            if ((A_0[A_1] == ',') || (A_0[A_1] == ' '))
                A_1++;

        return SvgUtils.RoundToTwoDecimals(ret);
    }

    public static PointF ParseCoordinatePair(string A_0, ref int A_1, char A_2, PointF A_3)
    {
        float x = SvgUtils.ParseNumber(A_0, ref A_1);

        int i = A_1;
        for (; i < A_0.Length; i++)
        {
            char v = A_0[i];
            if ((v >= '0' && v <= '9') || (v == '.')) break;
            if (v == '-') break;
        }

        float y = SvgUtils.ParseNumber(A_0, ref i);
        A_1 = i;

        if ((A_2 >= 'A') && (A_2 <= 'Z'))
            return new PointF(x, y);
        else
            return new PointF(x + A_3.X, y + A_3.Y);
    }


    /// <summary>
    /// Returns the distance between two points.
    /// </summary>
    public static float Distance(PointF A_0, PointF A_1)
    {
        return (float)Math.Sqrt((A_0.X - A_1.X) * (A_0.X - A_1.X) + (A_0.Y - A_1.Y) * (A_0.Y - A_1.Y));
    }


    /// <summary>
    /// Serialize the image version of the library is the library will rewrite this value.
    /// </summary>
    /// <param name="A_0">True when writting.</param>
    public static void SerializeImageVersion(bool A_0, IPersistBase A_1)
    {
        string imageVersion = null;
        Assembly assembly = typeof(SvgUtils).Assembly;
        if (A_0)
            imageVersion = assembly.ImageRuntimeVersion;
        A_1.Serialize("ImageVersion", ref imageVersion);
    }

    public static void DrawCross(IGraphicsEx A_0, PointF A_1, float A_2, Color A_3, float A_4)
    {
        Pen pen = new Pen(A_3, A_4);
        A_0.DrawLine(pen, A_1.X, A_1.Y - A_2, A_1.X, A_1.Y + A_2);
        pen.Dispose();

        Pen pen2 = new Pen(A_3, A_4);
        A_0.DrawLine(pen2, A_1.X - A_2, A_1.Y, A_1.X + A_2, A_1.Y);
        pen2.Dispose();
    }

    public static void DrawCross(IGraphicsEx A_0, PointF A_1, float A_2, Color A_3)
    {
        SvgUtils.DrawCross(A_0, A_1, A_2, A_3, 0.01F);
    }

    public static void DrawCross(IGraphicsEx A_0, PointF A_1, float A_2)
    {
        SvgUtils.DrawMarker(A_0, A_1, A_2, Color.Black);
    }

    public static void DrawMarker(IGraphicsEx A_0, PointF A_1, float A_2, Color A_3)
    {
        SvgUtils.DrawCross(A_0, A_1, A_2, A_3);
        SvgUtils.DrawCross(A_0, A_1, A_2 * 0.1F, Color.Red);
    }

    public static void DrawMarker(IGraphicsEx A_0, PointF A_1)
    {
        SvgUtils.DrawCross(A_0, A_1, 1);
    }

    public static AdobeBlendingMode ParseBlendingMode(string A_0)
    {
        string hlString = SvgUtils.GetAttributeValue(A_0, "adobe-blending-mode:");
        if (hlString != null)
        {
            TypeConverter hlConverter = TypeDescriptor.GetConverter(typeof(AdobeBlendingMode));
            return (AdobeBlendingMode)hlConverter.ConvertFromInvariantString(hlString);
        }
        return AdobeBlendingMode.Normal;
    }

    public static Color ParseColor(string A_0)
    {
        if (A_0.StartsWith("#"))
            return ColorTranslator.FromHtml(A_0);

        if (string.Compare(A_0, "none", true) == 0)
            return Color.Empty;

        ColorConverter ogc = new ColorConverter();
        return (Color)ogc.ConvertFrom(A_0);
    }

    public static void Placeholder(float x, float y, float z)
    { 
        
    }


    public static Color ParseColorWithOpacity(string A_0, byte A_1)
    {
        return Color.FromArgb(A_1, SvgUtils.ParseColor(A_0));
    }

    public static Color ParseColorWithStyle(string A_0, GroupStyle A_1)
    {
        return SvgUtils.ParseColorWithOpacity(A_0, A_1.Opacity().Alpha());
    }

    public static void SwapPoints(ref PointF A_0, ref PointF A_1)
    {
        PointF swap = A_0;
        A_0 = A_1;
        A_1 = swap;
    }

    public static void SwapColors(ref Color A_0, ref Color A_1)
    {
        Color swap = A_0;
        A_0 = A_1;
        A_1 = swap;
    }

    public static void SwapFloats(ref float A_0, ref float A_1)
    {
        float swap = A_0;
        A_0 = A_1;
        A_1 = swap;
    }

    public static string GetAttributeValue(string A_0, string A_1)
    {
        int index = A_0.IndexOf(A_1);
        if (index == -1) return null;

        index += A_1.Length;

        int end = A_0.IndexOf(';', index);
        if (end == -1)
            end = A_0.Length;
        string ret = A_0.Substring(index, end - index).Trim();
        return (ret == string.Empty) ? null : ret;
    }

    public static void SaveXml(string A_0, object A_1, string A_2)
    {
        Stream file = null;
        try
        {
            XmlSerializer serializer;
            if (A_2 == null)
                serializer = new XmlSerializer(A_1.GetType());
            else
            {
                serializer = SvgUtils.GetRootSerializer(A_1.GetType(), A_2);
            }
            file = new FileStream(A_0, FileMode.Create);
            serializer.Serialize(file, A_1);
        }
        finally
        {
            if (file != null) file.Close();
        }
    }

    public static object LoadXml(string A_0, XmlSerializer A_1)
    {
        object ret = null;

        if (File.Exists(A_0))
        {
            Stream file = null;
            try
            {
                file = new FileStream(A_0, FileMode.Open, FileAccess.Read);
                ret = A_1.Deserialize(file);
            }
            finally
            {
                if (file != null) file.Close();
            }
        }
        return ret;
    }

    public static object LoadXml(string A_0, Type A_1)
    {
        XmlSerializer xs = new XmlSerializer(A_1);
        return SvgUtils.LoadXml(A_0, xs);
    }

    public static object LoadXmlWithRoot(string A_0, Type A_1, string A_2)
    {
        XmlSerializer xs = SvgUtils.GetRootSerializer(A_1, A_2);
        return SvgUtils.LoadXml(A_0, xs);
    }

    private static readonly Dictionary<string, XmlSerializer> rootSerializers = new Dictionary<string, XmlSerializer>();

    private static XmlSerializer GetRootSerializer(Type A_0, string A_1)
    {
        string key = A_0.AssemblyQualifiedName + "|" + A_1;
        lock (rootSerializers)
        {
            XmlSerializer xs;
            if (!rootSerializers.TryGetValue(key, out xs))
            {
                xs = new XmlSerializer(A_0, new XmlRootAttribute(A_1));
                rootSerializers[key] = xs;
            }
            return xs;
        }
    }

    public static float MaxDistanceToRect(PointF A_0, RectangleF A_1)
    {
        float val = 0;
        val = Math.Max(val, SvgUtils.Distance(A_0, new PointF(A_1.Left, A_1.Top)));
        val = Math.Max(val, SvgUtils.Distance(A_0, new PointF(A_1.Left, A_1.Bottom)));
        val = Math.Max(val, SvgUtils.Distance(A_0, new PointF(A_1.Right, A_1.Top)));
        val = Math.Max(val, SvgUtils.Distance(A_0, new PointF(A_1.Right, A_1.Bottom)));
        return val;
    }


    /// <summary>
    /// Computes the angle between the point A and B. 0 if the points are on the same height and B is after A.
    /// </summary>
    /// <param name="A_0">The origin point.</param>
    /// <param name="A_1">The final point.</param>
    /// <returns>The angle of the vector between the two points.</returns>
    public static double AngleBetween(PointF A_0, PointF A_1)
    {
        // If same height
        if (A_1.Y == A_0.Y)
        {
            if (A_1.X < A_0.X) return -Math.PI;
            if (A_1.X > A_0.X) return 0;
            throw new ArgumentException();
        }

        //if same x value, infinitive value of slope, not possible
        if (A_1.X == A_0.X)
            if (A_1.Y < A_0.Y) return -Math.PI / 2;
            else return Math.PI / 2;
        else
            return Math.Atan2(A_1.Y - A_0.Y, A_1.X - A_0.X);
    }

    public static PointF ComputeEdgeOffset(RectangleF A_0, PointF A_1, float A_2, double A_3)
    {
        float distance = SvgUtils.MaxDistanceToRect(A_1, A_0);
        PointF ret = new PointF();
        if (distance > A_2)
        {
            ret.X = (float)-(Math.Cos(A_3) * (distance - A_2));
            ret.Y = (float)-(Math.Sin(A_3) * (distance - A_2));
        }
        return ret;
    }
}
