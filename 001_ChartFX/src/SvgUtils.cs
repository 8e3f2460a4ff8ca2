/*
 * Static helpers for reading SVG markup and drawing debug marks. They parse numbers, coordinate
 * pairs, matrices, colors and style attributes for GroupStyle and the image loader, and they also
 * provide small geometry routines. XmlSerializer-based load and save use a cache of serializers
 * built for a custom root name. Every number ParseNumber returns is rounded to two decimals, so
 * parsed coordinates and matrix entries carry that precision.
 */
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

    public static float RoundToTwoDecimals(float value)
    {
        // Math.Round rounds a midpoint to the even digit by default, so 0.125 becomes 0.12.
        return (float)Math.Round((double)value, SvgUtils.RoundingDigits);
    }

    public static PointF RoundPoint(PointF point)
    {
        return new PointF(RoundToTwoDecimals(point.X), RoundToTwoDecimals(point.Y));
    }

    public static Matrix ParseMatrix(string transform)
    {
        Matrix matrix;
        // Only the matrix(a,b,c,d,e,f) form is recognized. Any other transform text, such as
        // translate or rotate, yields the identity matrix.
        if (transform.StartsWith("matrix("))
        {
            // 7 is the length of "matrix(", so parsing starts at the first number. Each
            // ParseNumber call also consumes one following separator.
            int startIndex = 7;
            float m11 = ParseNumber(transform, ref startIndex);
            float m12 = ParseNumber(transform, ref startIndex);
            float m21 = ParseNumber(transform, ref startIndex);
            float m22 = ParseNumber(transform, ref startIndex);
            float dx = ParseNumber(transform, ref startIndex);
            float dy = ParseNumber(transform, ref startIndex);

            matrix = new Matrix(m11, m12, m21, m22, dx, dy);
        }
        else
        {
            matrix = new Matrix();
            matrix.Reset();
        }
        return matrix;
    }

    /// <summary>
    /// Accepts digits, '.', 'e', and a '-' that is either first or right after 'e'; any other
    /// character, including '+', ends the number. The index moves past the number and one comma or
    /// space. For example, "12.5,-3" from index 0 returns 12.5 and leaves the index at 5.
    /// </summary>
    public static float ParseNumber(string text, ref int index)
    {
        int startIndex = index;
        int i;
        for (i = startIndex; i < text.Length; i++)
        {
            char c = text[i];
            if (c >= '0' && c <= '9')
                continue;

            switch (c)
            {
                case '.':
                case 'e':
                    continue;
                case '-':
                    // A minus sign in the middle starts the next number, so "3-4" splits into 3
                    // and then -4 with no separator between them.
                    if ((i == startIndex) || (text[i - 1] == 'e')) continue;
                    break;
            }
            break;
        }

        // If no number starts at index, the slice is empty and float.Parse throws a
        // FormatException.
        string nb = text.Substring(index, i - index);
        float ret = float.Parse(nb, CultureInfo.InvariantCulture);
        index = i;

        if (index < text.Length)
            if ((text[index] == ',') || (text[index] == ' '))
                index++;

        return SvgUtils.RoundToTwoDecimals(ret);
    }

    /// <summary>
    /// Reads x, then skips forward to the next digit, '.' or '-' so that letters or extra
    /// separators between x and y are passed over, then reads y. Upper-case commands are absolute;
    /// lower-case ones are offsets added to currentPoint. For example, 'l' with 5,2 from (10,10)
    /// gives (15,12).
    /// </summary>
    public static PointF ParseCoordinatePair(string text, ref int index, char command, PointF currentPoint)
    {
        float x = SvgUtils.ParseNumber(text, ref index);

        int i = index;
        for (; i < text.Length; i++)
        {
            char v = text[i];
            if ((v >= '0' && v <= '9') || (v == '.')) break;
            if (v == '-') break;
        }

        float y = SvgUtils.ParseNumber(text, ref i);
        index = i;

        if ((command >= 'A') && (command <= 'Z'))
            return new PointF(x, y);
        else
            return new PointF(x + currentPoint.X, y + currentPoint.Y);
    }


    /// <summary>
    /// Returns the distance between two points.
    /// </summary>
    public static float Distance(PointF first, PointF second)
    {
        return (float)Math.Sqrt((first.X - second.X) * (first.X - second.X) + (first.Y - second.Y) * (first.Y - second.Y));
    }


    /// <summary>
    /// Serialize the image version of the library is the library will rewrite this value.
    /// </summary>
    /// <param name="saving">True when writting.</param>
    public static void SerializeImageVersion(bool saving, IPersistBase pers)
    {
        // When saving it writes the CLR version the assembly was built against. When loading, the
        // value read back is not used by this method.
        string imageVersion = null;
        Assembly assembly = typeof(SvgUtils).Assembly;
        if (saving)
            imageVersion = assembly.ImageRuntimeVersion;
        pers.Serialize("ImageVersion", ref imageVersion);
    }

    /// <summary>
    /// Draws a plus sign centred on center: one vertical and one horizontal line, each 2*size long,
    /// each drawn with its own pen that is disposed straight after.
    /// </summary>
    public static void DrawCross(IGraphicsEx graphics, PointF center, float size, Color color, float penWidth)
    {
        Pen pen = new Pen(color, penWidth);
        graphics.DrawLine(pen, center.X, center.Y - size, center.X, center.Y + size);
        pen.Dispose();

        Pen pen2 = new Pen(color, penWidth);
        graphics.DrawLine(pen2, center.X - size, center.Y, center.X + size, center.Y);
        pen2.Dispose();
    }

    public static void DrawCross(IGraphicsEx graphics, PointF center, float size, Color color)
    {
        SvgUtils.DrawCross(graphics, center, size, color, 0.01F);
    }

    /// <summary>
    /// This overload goes through DrawMarker, so it draws a black cross with a smaller red cross at
    /// its centre.
    /// </summary>
    public static void DrawCross(IGraphicsEx graphics, PointF center, float size)
    {
        SvgUtils.DrawMarker(graphics, center, size, Color.Black);
    }

    public static void DrawMarker(IGraphicsEx graphics, PointF center, float size, Color color)
    {
        SvgUtils.DrawCross(graphics, center, size, color);
        // Overlays a red cross one tenth of the size to mark the exact centre; size 1 gives red
        // arms of 0.1.
        SvgUtils.DrawCross(graphics, center, size * 0.1F, Color.Red);
    }

    public static void DrawMarker(IGraphicsEx graphics, PointF center)
    {
        // Result: a black cross of size 1 with a red cross of size 0.1 inside it.
        SvgUtils.DrawCross(graphics, center, 1);
    }

    public static AdobeBlendingMode ParseBlendingMode(string style)
    {
        // Only the text after "adobe-blending-mode:" up to the next ';' is converted, using the
        // enum's TypeConverter. A missing or empty value falls back to Normal.
        string hlString = SvgUtils.GetAttributeValue(style, "adobe-blending-mode:");
        if (hlString != null)
        {
            TypeConverter hlConverter = TypeDescriptor.GetConverter(typeof(AdobeBlendingMode));
            return (AdobeBlendingMode)hlConverter.ConvertFromInvariantString(hlString);
        }
        return AdobeBlendingMode.Normal;
    }

    public static Color ParseColor(string text)
    {
        // Hex forms such as #FF8800 go through ColorTranslator.FromHtml. "none" in any letter case
        // maps to Color.Empty. Anything else, such as a named color, goes to ColorConverter.
        if (text.StartsWith("#"))
            return ColorTranslator.FromHtml(text);

        if (string.Compare(text, "none", true) == 0)
            return Color.Empty;

        ColorConverter ogc = new ColorConverter();
        return (Color)ogc.ConvertFrom(text);
    }

    public static void Placeholder(float x, float y, float z)
    { 
        
    }


    public static Color ParseColorWithOpacity(string text, byte alpha)
    {
        // Replaces only the alpha channel. For "none" this turns Color.Empty into black with the
        // given alpha.
        return Color.FromArgb(alpha, SvgUtils.ParseColor(text));
    }

    public static Color ParseColorWithStyle(string text, GroupStyle groupStyle)
    {
        // The group's compounded opacity becomes the alpha; for example, opacity 0.5 gives alpha
        // 127.
        return SvgUtils.ParseColorWithOpacity(text, groupStyle.Opacity().Alpha());
    }

    public static void SwapPoints(ref PointF first, ref PointF second)
    {
        PointF swap = first;
        first = second;
        second = swap;
    }

    public static void SwapColors(ref Color first, ref Color second)
    {
        Color swap = first;
        first = second;
        second = swap;
    }

    public static void SwapFloats(ref float first, ref float second)
    {
        float swap = first;
        first = second;
        second = swap;
    }

    /// <summary>
    /// Finds the first occurrence of attributeName as a plain, case-sensitive substring and returns
    /// the trimmed text up to the next ';' or the end. For example, "fill:red; opacity: 0.4" with
    /// "opacity:" gives "0.4".
    /// </summary>
    public static string GetAttributeValue(string style, string attributeName)
    {
        int index = style.IndexOf(attributeName);
        if (index == -1) return null;

        index += attributeName.Length;

        int end = style.IndexOf(';', index);
        if (end == -1)
            end = style.Length;
        string ret = style.Substring(index, end - index).Trim();
        // An empty value is reported as null, the same as a missing name.
        return (ret == string.Empty) ? null : ret;
    }

    /// <summary>
    /// A null rootName uses the type's own root element; otherwise the cached custom-root
    /// serializer is used. FileMode.Create truncates any existing file.
    /// </summary>
    public static void SaveXml(string fileName, object obj, string rootName)
    {
        Stream file = null;
        try
        {
            XmlSerializer serializer;
            if (rootName == null)
                serializer = new XmlSerializer(obj.GetType());
            else
            {
                serializer = SvgUtils.GetRootSerializer(obj.GetType(), rootName);
            }
            file = new FileStream(fileName, FileMode.Create);
            serializer.Serialize(file, obj);
        }
        finally
        {
            // The stream is closed even when serialization throws; the exception still propagates
            // to the caller.
            if (file != null) file.Close();
        }
    }

    /// <summary>
    /// Returns null without reading when the file does not exist. Deserialization errors propagate
    /// after the stream is closed.
    /// </summary>
    public static object LoadXml(string fileName, XmlSerializer serializer)
    {
        object ret = null;

        if (File.Exists(fileName))
        {
            Stream file = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                ret = serializer.Deserialize(file);
            }
            finally
            {
                if (file != null) file.Close();
            }
        }
        return ret;
    }

    public static object LoadXml(string fileName, Type type)
    {
        // A new serializer is built on every call here, unlike the custom-root path, which reuses
        // cached instances.
        XmlSerializer xs = new XmlSerializer(type);
        return SvgUtils.LoadXml(fileName, xs);
    }

    public static object LoadXmlWithRoot(string fileName, Type type, string rootName)
    {
        XmlSerializer xs = SvgUtils.GetRootSerializer(type, rootName);
        return SvgUtils.LoadXml(fileName, xs);
    }

    /// <summary>
    /// Keyed by assembly-qualified type name plus root name, so each type/root pair gets a
    /// serializer built once and reused by later saves and loads.
    /// </summary>
    private static readonly Dictionary<string, XmlSerializer> rootSerializers = new Dictionary<string, XmlSerializer>();

    private static XmlSerializer GetRootSerializer(Type type, string rootName)
    {
        string key = type.AssemblyQualifiedName + "|" + rootName;
        // The lock makes lookup and insert one atomic step, so concurrent callers with the same
        // key receive the same serializer instance.
        lock (rootSerializers)
        {
            XmlSerializer xs;
            if (!rootSerializers.TryGetValue(key, out xs))
            {
                xs = new XmlSerializer(type, new XmlRootAttribute(rootName));
                rootSerializers[key] = xs;
            }
            return xs;
        }
    }

    /// <summary>
    /// Returns the largest distance from point to any of the rectangle's four corners, which is the
    /// radius of the smallest circle centred on point that covers rect. For example, point (0,0)
    /// and rect (0,0,3,4) give 5.
    /// </summary>
    public static float MaxDistanceToRect(PointF point, RectangleF rect)
    {
        float val = 0;
        val = Math.Max(val, SvgUtils.Distance(point, new PointF(rect.Left, rect.Top)));
        val = Math.Max(val, SvgUtils.Distance(point, new PointF(rect.Left, rect.Bottom)));
        val = Math.Max(val, SvgUtils.Distance(point, new PointF(rect.Right, rect.Top)));
        val = Math.Max(val, SvgUtils.Distance(point, new PointF(rect.Right, rect.Bottom)));
        return val;
    }


    /// <summary>
    /// Computes the angle between the point A and B. 0 if the points are on the same height and B is after A.
    /// </summary>
    /// <param name="origin">The origin point.</param>
    /// <param name="target">The final point.</param>
    /// <returns>The angle of the vector between the two points.</returns>
    public static double AngleBetween(PointF origin, PointF target)
    {
        // If same height
        if (target.Y == origin.Y)
        {
            // Points at the same height: leftward returns -π (where Math.Atan2 would give π),
            // rightward returns 0, and identical points throw ArgumentException.
            if (target.X < origin.X) return -Math.PI;
            if (target.X > origin.X) return 0;
            throw new ArgumentException();
        }

        //if same x value, infinitive value of slope, not possible
        if (target.X == origin.X)
            if (target.Y < origin.Y) return -Math.PI / 2;
            else return Math.PI / 2;
        else
            return Math.Atan2(target.Y - origin.Y, target.X - origin.X);
    }

    /// <summary>
    /// When the farthest corner of rect lies beyond radius, returns the excess distance projected
    /// along angle and negated; otherwise returns (0,0). For example, distance 5, radius 3 and
    /// angle 0 give (-2,0).
    /// </summary>
    public static PointF ComputeEdgeOffset(RectangleF rect, PointF point, float radius, double angle)
    {
        float distance = SvgUtils.MaxDistanceToRect(point, rect);
        PointF ret = new PointF();
        if (distance > radius)
        {
            ret.X = (float)-(Math.Cos(angle) * (distance - radius));
            ret.Y = (float)-(Math.Sin(angle) * (distance - radius));
        }
        return ret;
    }
}
