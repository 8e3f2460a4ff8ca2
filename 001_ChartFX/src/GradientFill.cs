/*
 * Reads SVG gradient and circle elements and dumps rendered shapes and gradients for debugging.
 * GradientFill keeps a list of stops, an optional transform and an id, filled either from SVG
 * attributes and child stop elements or through IPersistable. BuildColorBlend turns the stops into
 * a ColorBlend that subclasses can remap onto adjusted endpoints and mirror when reversed.
 * CircleElement turns cx, cy and r into an ellipse outline. DumpContext gathers log text and,
 * optionally, a graphics surface, as its DumpOptions allow, and Create picks the dumper for the
 * object's type. A gradient dumper first finds the shape whose BrushName equals the fill's Id,
 * then logs the transform, endpoints and both blends, and draws a preview strip.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Xml;
using SysaVo.ChartFX.Base;

#endregion

internal abstract class GradientFill : IPersistable, IDisposable
{
    /// <summary>
    /// The gradientTransform matrix, or null when there is none; Dispose releases it and
    /// CloneTransform hands out copies.
    /// </summary>
    private Matrix matrix;
    private string id;
    /// <summary>
    /// Created once in the constructor; ReadStops clears and refills it, so rereading replaces the
    /// stops rather than appending to them.
    /// </summary>
    private readonly GradientStopCollection stops;

    public abstract Brush CreateBrush(ShapePath shape, byte opacityBrush, MaskInfo mask, IGraphicsEx g);

    public abstract PointF StartPoint { get; }

    public abstract PointF EndPoint { get; }

    /// <summary>
    /// When this returns true, BuildColorBlend remaps the stop positions from the
    /// StartPoint–EndPoint span onto the vStart–vEnd span.
    /// </summary>
    public abstract bool TryAdjustEndpoints(ShapePath shape, out PointF vStart, out PointF vEnd);

    public abstract void ReadElement(XmlReader xElement, GroupStyle serCtx);

    public GradientFill() => this.stops = new GradientStopCollection();

    /// <summary>
    /// Forwards to the virtual SerializeFields so that subclasses can add their own fields after
    /// the base ones.
    /// </summary>
    void IPersistable.Serialize(bool doLoad, IPersistBase ipr) => SerializeFields(doLoad, ipr);

    protected virtual void SerializeFields(bool doLoad, IPersistBase ipr)
    {
        // The same call both writes and reads, with doLoad choosing the direction through the ref
        // arguments, so the names Transform, ID and StopInfos must stay in step between saving and
        // loading.
        MatrixData.SerializeMatrix(doLoad, ipr, ref this.matrix, "Transform");
        ipr.Serialize("ID", ref this.id);
        ipr.Serialize("StopInfos", this.stops, null, (ObjFlags) 260);
    }

    public virtual void Dispose()
    {
        if (this.matrix != null)
            this.matrix.Dispose();
    }

    /// <summary>
    /// Any attribute other than id and gradientTransform falls through and has no effect.
    /// </summary>
    protected void ReadAttribute(string attrName, string attrValue, GroupStyle serCtx)
    {
        switch (attrName)
        {
            case "id":
                this.id = attrValue;
                return;
            case "gradientTransform":
                this.matrix = SvgUtils.ParseMatrix(attrValue);
                return;
        }
    }

    /// <summary>
    /// Expects the reader on the first child of the gradient element. The loop runs while the
    /// reader stays at that child depth and ends when it reaches the parent's end tag. Non-stop
    /// children are skipped with their whole subtree, and MoveToContent then passes over whitespace
    /// and comments.
    /// </summary>
    protected void ReadStops(XmlReader xElement, GroupStyle serCtx)
    {
        int depth = xElement.Depth;
        this.stops.Clear();
        do
        {
            switch (xElement.Name)
            {
                case "stop":
                    GradientStop stop = new GradientStop(xElement, serCtx);
                    this.stops.Add(stop);
                    break;

                default:
                    xElement.Skip();
                    xElement.MoveToContent();
                    break;
            }
        } while (xElement.Depth == depth);

        // Moves past the parent's end tag so the caller continues with the next sibling.
        xElement.Read();
    }

    /// <summary>
    /// Returns a copy that the caller owns and may dispose, as DumpGradient does with its using
    /// block, or null when there is no transform.
    /// </summary>
    public Matrix CloneTransform()
    {
        if (this.matrix != null)
            return this.matrix.Clone();
        return null;
    }

    public override string ToString() => string.Format("{0} (ID: {1})", GetType().Name, this.id);

    public string Id => this.id;

    protected Matrix Transform => this.matrix;

    public Brush CreateDefaultBrush(ShapePath shape, IGraphicsEx g) => CreateBrush(shape, 0, null, g);

    public virtual bool IsReversed => false;

    /// <summary>
    /// Raw stop positions, without endpoint adjustment or reversal; compare GetAdjustedStopBlend.
    /// </summary>
    public ColorBlend GetStopBlend(ShapePath shape) => this.stops.ToColorBlend(shape, 0, null);

    public ColorBlend GetStops(ShapePath shape, byte opacityBrush, MaskInfo mask) =>
        this.stops.ToColorBlend(shape, opacityBrush, mask);

    public ColorBlend GetAdjustedStopBlend(ShapePath shape) =>
        BuildColorBlend(shape, 0, null);

    /// <summary>
    /// Remapping example: with start (0,0), end (10,0), vStart (-10,0) and vEnd (20,0), the
    /// distances are 10, 10 and 30. A stop at 0 moves to (10 + 0·10)/30 ≈ 0.333 and a stop at 1
    /// moves to (10 + 1·10)/30 ≈ 0.667. The distances are unsigned.
    /// </summary>
    public ColorBlend BuildColorBlend(ShapePath shape, byte opacityBrush, MaskInfo mask)
    {
        PointF start = StartPoint;
        PointF end = EndPoint;

        PointF vStart;
        PointF vEnd;

        ColorBlend orig = GetStops(shape, opacityBrush, mask);

        ColorBlend colorBlend;

        if (TryAdjustEndpoints(shape, out vStart, out vEnd))
        {
            // Two extra slots hold padding entries at positions 0 and 1, so the whole adjusted
            // span is covered.
            colorBlend = new ColorBlend(orig.Colors.Length + 2);
            for (int i = 0; i < orig.Colors.Length; i++)
            {
                colorBlend.Colors[i + 1] = orig.Colors[i];
                colorBlend.Positions[i + 1] =
                    (SvgUtils.Distance(start, vStart) + orig.Positions[i]*SvgUtils.Distance(start, end))/
                    SvgUtils.Distance(vStart, vEnd);
            }

            // The padding takes the first and last stop colours, so the areas before the first
            // stop and after the last stop are solid.
            colorBlend.Colors[0] = colorBlend.Colors[1];
            colorBlend.Positions[0] = 0;
            colorBlend.Colors[colorBlend.Colors.Length - 1] = orig.Colors[orig.Colors.Length - 1];
            colorBlend.Positions[colorBlend.Positions.Length - 1] = 1;
        }
        else
            colorBlend = orig;


        // Mirrors each position p to 1 − p and reverses the order so the positions stay ascending;
        // for example, [0, 0.2, 1] becomes [0, 0.8, 1] with the colours reversed. The arrays are
        // copied first because the loop overwrites entries it still has to read.
        if (IsReversed)
        {
            Color[] tmpColors = (Color[]) colorBlend.Colors.Clone();
            float[] tmpPositions = (float[]) colorBlend.Positions.Clone();
            for (int i = 0; i < colorBlend.Colors.Length; i++)
            {
                int ind = colorBlend.Colors.Length - 1 - i;
                colorBlend.Positions[ind] = 1 - tmpPositions[i];
                colorBlend.Colors[ind] = tmpColors[i];
            }
        }

        return colorBlend;
    }
}

internal class CircleElement : VectorElement
{
    /// <summary>
    /// Keeps the circle's centre and its bounding size (the diameter on both axes), persists them
    /// and builds the outline from them.
    /// </summary>
    private sealed class CircleStyle : ElementStyle
    {
        private PointF center;

        public PointF Center
        {
            get { return this.center; }
            set { this.center = value; }
        }

        private SizeF size;

        public SizeF Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        protected override void SerializeFields(bool doLoad, IPersistBase ipr)
        {
            base.SerializeFields(doLoad, ipr);
            PointData.SerializePoint(doLoad, ipr, ref center, "Center");
            SizeData.SerializeSize(doLoad, ipr, ref size, "Size");
        }

        /// <summary>
        /// For example, centre (5,5) and size 4×4 give the rectangle (3,3,4,4). Each call returns a
        /// new path that the caller owns.
        /// </summary>
        public override GraphicsPath GetOutlinePath()
        {
            RectangleF rect = new RectangleF(new PointF(center.X - size.Width/2, center.Y - size.Height/2),
                size);
            GraphicsPath graphPath = new GraphicsPath();
            graphPath.AddEllipse(rect);
            return graphPath;
        }
    }

    private CircleStyle circleStyle;

    public CircleElement() => this.circleStyle = new CircleStyle();

    protected override ElementStyle Style => this.circleStyle;

    /// <summary>
    /// The Id is set from the group context before any attribute is read, so it is set even when
    /// the element has no attributes. A missing cx or cy stays 0, and a missing r leaves an empty
    /// size. r becomes the diameter, so r = 3 gives a 6×6 size. Invariant parsing reads "1.5" the
    /// same under any locale.
    /// </summary>
    public override void ReadElement(XmlReader xElement, GroupStyle serCtx)
    {
        this.circleStyle.Id = serCtx.GroupId();
        if (!xElement.MoveToFirstAttribute())
            return;

        PointF center = PointF.Empty;
        SizeF size = SizeF.Empty;

        do
        {
            switch (xElement.Name)
            {
                case "cx":
                    center.X = float.Parse(xElement.Value, CultureInfo.InvariantCulture);
                    break;

                case "cy":
                    center.Y = float.Parse(xElement.Value, CultureInfo.InvariantCulture);
                    break;

                case "r":
                    size.Width = size.Height = float.Parse(xElement.Value, CultureInfo.InvariantCulture)*2;
                    break;

                default:
                    ReadAttribute(xElement.Name, xElement.Value, serCtx);
                    break;
            }
        } while (xElement.MoveToNextAttribute());

        this.circleStyle.Center = center;
        this.circleStyle.Size = size;
    }
}

/// <summary>
/// Gathers dump output for one renderer; the Log and Graphics flags decide which of its outputs may
/// be used.
/// </summary>
internal class DumpContext
{
    private VectorialRenderer target;
    private StringBuilder logSb;
    private IGraphicsEx g;
    private DumpOptions dbgFlags;

    public DumpContext(VectorialRenderer target) : this(target, null, DumpOptions.Log)
    {
    }

    public DumpContext(VectorialRenderer target, IGraphicsEx g, DumpOptions dbgFlags)
    {
        this.g = g;
        this.logSb = new StringBuilder();
        this.target = target;
        this.dbgFlags = dbgFlags;
    }

    public DumpOptions Options
    {
        get { return this.dbgFlags; }
    }

    public VectorialRenderer Target
    {
        get { return this.target; }
    }

    public string Text
    {
        get { return this.logSb.ToString(); }
    }

    /// <summary>
    /// Throws unless Log is set, so callers check Options first, as ShapeDumper.Dump does.
    /// </summary>
    public void Write(string buffer)
    {
        if ((Options & DumpOptions.Log) == 0)
            throw new InvalidOperationException();
        this.logSb.Append(buffer);
    }

    public void WriteLine(string buffer)
    {
        Write(buffer);
        Write(Environment.NewLine);
    }

    public void WriteSeparator() => WriteLine("=======================");

    /// <summary>
    /// Throws unless Graphics is set; the single-argument constructor sets only Log and leaves the
    /// graphics null.
    /// </summary>
    public IGraphicsEx Graphics
    {
        get
        {
            if ((Options & DumpOptions.Graphics) == 0)
                throw new InvalidOperationException();
            return this.g;
        }
    }

    /// <summary>
    /// Only ShapePath, LineShape and RadialGradientShape are accepted; any other object throws
    /// ArgumentException.
    /// </summary>
    public static IShapeDumper Create(object obj)
    {
        IShapeDumper ret = null;

        if (obj is ShapePath)
            ret = new ShapeDumper((ShapePath) obj);
        else if (obj is LineShape)
            ret = new LinearGradientDumper((LineShape) obj);
        else if (obj is RadialGradientShape)
            ret = new RadialGradientDumper((RadialGradientShape) obj);
        else
            throw new ArgumentException("The target is not a valid type.");

        return ret;
    }
}

internal class ShapeDumper : IShapeDumper
{
    private ShapePath shape;

    public ShapeDumper(ShapePath shape) => this.shape = shape;

    private void LogShape(DumpContext ocb)
    {
        ocb.Write("Bounds: " + shape.Bounds + Environment.NewLine);
        ocb.Write("Opacity: " + shape.Opacity.Value() + Environment.NewLine);
        ocb.Write("Color: " + shape.GetTint() + Environment.NewLine);
        ocb.Write("Brush: " + (shape.BrushName != null ? shape.BrushName : "null") +
                  Environment.NewLine);
        ocb.WriteLine("Mask: " + shape.Mask.ToString());
        ocb.WriteLine("Pen: " + (shape.Outline != null
            ? ColorTranslator.ToHtml(shape.Outline.Color) + " (Thickness: " + shape.Outline.Thickness +
              ")"
            : "None"));
        ocb.WriteLine("BlendingMode: " + shape.GetBlendingMode());
        ocb.WriteLine("Flags:" + shape.Flags);
    }

    /// <summary>
    /// Outlines the shape's bounds with a dashed 3-pixel pen and disposes the pen afterwards.
    /// </summary>
    private void DrawShape(IGraphicsEx g)
    {
        Pen p = new Pen(Color.Salmon, 3);
        p.DashStyle = DashStyle.Dash;
        g.DrawRectangle(p, shape.Bounds);
        p.Dispose();
    }

    /// <summary>
    /// The two flags are handled independently, so one call can both log and draw.
    /// </summary>
    public void Dump(DumpContext ocb)
    {
        if ((ocb.Options & DumpOptions.Log) != 0)
            LogShape(ocb);

        if ((ocb.Options & DumpOptions.Graphics) != 0)
            DrawShape(ocb.Graphics);
    }

    void IShapeDumper.DumpGradient(DumpContext ocb) => Dump(ocb);
}

internal abstract class GradientDumper : IShapeDumper
{
    /// <summary>
    /// Stays null until Dump finds the shape whose BrushName equals the fill's Id.
    /// </summary>
    private ShapePath shape;
    private GradientFill fill;

    public GradientDumper(GradientFill fill) => this.fill = fill;

    protected ShapePath Shape
    {
        get { return this.shape; }
    }

    /// <summary>
    /// Writes one colour line and one position line per entry; the index is the same for both
    /// arrays.
    /// </summary>
    protected static void WriteColorBlend(DumpContext ocb, ColorBlend cb)
    {
        ocb.Write("Color Blend - Count: " + cb.Colors.Length + Environment.NewLine);
        for (int i = 0; i < cb.Colors.Length; i++)
        {
            Color col = cb.Colors[i];
            ocb.Write(string.Format("Color[{0}]: {1} ({2})", i, ColorTranslator.ToHtml(col), col));
            ocb.Write(Environment.NewLine);
            ocb.Write(string.Format("Position[{0}]: {1}", i, cb.Positions[i]));
            ocb.Write(Environment.NewLine);
        }
    }

    /// <summary>
    /// The transform maps the unit segment on X onto vStart→vEnd by translating, rotating by the
    /// angle converted from radians to degrees, and scaling by the distance, so blend positions
    /// become X coordinates directly. With vStart (10,10) and vEnd (110,10), the distance is 100,
    /// the angle is 0, and position 0.5 lands at (60,10).
    /// </summary>
    protected void DrawGradientPreview(IGraphicsEx g)
    {
        PointF start = fill.StartPoint;
        PointF end = fill.EndPoint;

        PointF vStart, vEnd;
        fill.TryAdjustEndpoints(this.Shape, out vStart, out vEnd);

        GraphicsState gstate = g.Graphics.Save();

        g.Graphics.TranslateTransform(vStart.X, vStart.Y);
        float angle = (float) SvgUtils.AngleBetween(vStart, vEnd)*180/(float) Math.PI;
        g.Graphics.RotateTransform(angle);
        float dist = SvgUtils.Distance(vStart, vEnd);
        g.Graphics.ScaleTransform(dist, dist);
        ColorBlend adjCb = fill.BuildColorBlend(this.Shape, 0, null);

        // A white backing strip 0.06 units high, which is 6 pixels at a distance of 100.
        g.FillRectangle(Brushes.White, new RectangleF(new PointF(0, -0.03f), new SizeF(1, 0.06f)));
        // For each segment between consecutive positions: fill the segment with the next colour,
        // draw a triangle from the segment start to its midpoint in the current colour, outline
        // both in red, and label the start with the index. Dividing the pen width and font size by
        // dist undoes the scaling.
        for (int i = 0; i < adjCb.Colors.Length - 1; i++)
        {
            RectangleF rect = new RectangleF(new PointF(adjCb.Positions[i], -0.025f),
                new SizeF(adjCb.Positions[i + 1] - adjCb.Positions[i], 0.05f));
            Pen p = new Pen(Color.Red, 1/dist);
            Brush bgbrush = new SolidBrush(Color.FromArgb(255, adjCb.Colors[i]));
            Brush endbrush = new SolidBrush(Color.FromArgb(255, adjCb.Colors[i + 1]));

            g.FillRectangle(endbrush, rect);

            GraphicsPath arrow = new GraphicsPath();
            float half = (adjCb.Positions[i + 1] - adjCb.Positions[i])/2 + adjCb.Positions[i];
            arrow.AddLines(new PointF[]
            {
                new PointF(adjCb.Positions[i], -0.025f),
                new PointF(adjCb.Positions[i], +0.025f),
                new PointF(half, 0)
            });
            arrow.CloseFigure();

            g.FillPath(bgbrush, arrow);
            g.Graphics.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            g.DrawPath(p, arrow);

            StringFormat fmt = new StringFormat();
            Font numfont = new Font(FontFamily.GenericMonospace, 10/dist);
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;
            g.DrawString(i.ToString(), numfont, Brushes.Black, adjCb.Positions[i], 0, fmt);
            numfont.Dispose();
            fmt.Dispose();

            p.Dispose();
            arrow.Dispose();
            bgbrush.Dispose();
            endbrush.Dispose();
        }


        // Restores the transform before drawing the crosses so they sit in the shape's own
        // coordinates: small crosses at the original endpoints, large ones at the adjusted
        // endpoints, black for start and green for end.
        g.Graphics.Restore(gstate);

        SvgUtils.DrawCross(g, start, 10, Color.Black);
        SvgUtils.DrawCross(g, vStart, 20, Color.Black);
        SvgUtils.DrawCross(g, end, 10, Color.Green);
        SvgUtils.DrawCross(g, vEnd, 20, Color.Green);
    }

    /// <summary>
    /// Prints every element of the transform, each followed by a comma. The adjusted endpoints are
    /// printed only when TryAdjustEndpoints returns true.
    /// </summary>
    protected virtual void DumpGradient(DumpContext ocb)
    {
        using (Matrix m = fill.CloneTransform())
        {
            ocb.Write("Matrix: ");
            if (m == null)
                ocb.Write("null" + Environment.NewLine);
            else
            {
                foreach (float cell in m.Elements)
                {
                    float fcell = cell;
                    ocb.Write(fcell + ",");
                }

                ocb.Write(Environment.NewLine);
            }
        }

        ocb.WriteLine("Start: " + fill.StartPoint);
        ocb.WriteLine("End: " + fill.EndPoint);

        PointF vStart, vEnd;
        if (fill.TryAdjustEndpoints(this.Shape, out vStart, out vEnd))
        {
            ocb.WriteLine(string.Format("AdjustedStart: {0}", vStart));
            ocb.WriteLine(string.Format("AdjustedEnd: {0}", vEnd));
        }

        ocb.WriteSeparator();

        ColorBlend cb = fill.GetStopBlend(this.Shape);
        ocb.WriteLine("Non-Adjusted Color Blend:");
        WriteColorBlend(ocb, cb);

        ocb.WriteSeparator();

        ocb.WriteLine("Adjusted Color Blend:");
        WriteColorBlend(ocb, fill.GetAdjustedStopBlend(this.Shape));
    }

    protected virtual void DrawGradient(IGraphicsEx g) => DrawGradientPreview(g);

    /// <summary>
    /// Every shape in the target is checked, and a second shape using the same brush throws
    /// NotImplementedException. If no shape matches, Shape stays null and null is what the fill
    /// methods receive.
    /// </summary>
    public void Dump(DumpContext ocb)
    {
        foreach (ShapePath candidate in ocb.Target.Shapes)
            if (candidate.BrushName == fill.Id)
            {
                if (this.Shape != null)
                    throw new NotImplementedException("A brush cannot be associated to different shapes.");
                this.shape = candidate;
            }

        if ((ocb.Options & DumpOptions.Log) != 0)
            DumpGradient(ocb);

        if ((ocb.Options & DumpOptions.Graphics) != 0)
            DrawGradient(ocb.Graphics);
    }

    void IShapeDumper.DumpGradient(DumpContext ocb) => Dump(ocb);
}

internal sealed class LinearGradientDumper : GradientDumper
{
    private LineShape lg;

    public LinearGradientDumper(LineShape lg) : base(lg) => this.lg = lg;
}

internal sealed class RadialGradientDumper : GradientDumper
{
    private RadialGradientShape rg;

    public RadialGradientDumper(RadialGradientShape rg) : base(rg) => this.rg = rg;

    /// <summary>
    /// Appends the radial values after the base text.
    /// </summary>
    protected override void DumpGradient(DumpContext ocb)
    {
        base.DumpGradient(ocb);
        ocb.WriteLine("Center: " + rg.Center);
        ocb.WriteLine("Focus: " + rg.Focus);
        ocb.WriteLine("Radius: " + rg.Radius);
    }

    /// <summary>
    /// After the base preview, draws two circles around the same centre: black for ComputeRadius of
    /// the shape and blue-violet for the stored Radius, so the two radii can be compared.
    /// </summary>
    protected override void DrawGradient(IGraphicsEx g)
    {
        base.DrawGradient(g);

        float size = rg.ComputeRadius(this.Shape);
        g.DrawEllipse(Pens.Black, rg.Center.X - size, rg.Center.Y - size, size*2, size*2);
        g.Graphics.DrawArc(Pens.BlueViolet,
            new RectangleF(new PointF(rg.Center.X - rg.Radius, rg.Center.Y - rg.Radius),
                new SizeF(rg.Radius*2, rg.Radius*2)), 0, 360);
    }
}
