/*
 * Places a label of a given size relative to a point for a gauge view, following the view's
 * content alignment and the gauge's orientation. Static helpers split a ContentAlignment into
 * horizontal and vertical StringAlignment and turn it a quarter turn for vertical gauges. X, Y and
 * Position shift the stored point by the label size according to that alignment, while
 * ComputeOffset adds a text offset to an anchor taken either from the layout's anchor point or
 * from an edge or corner of the renderer's clip bounds.
 */
using ChartFX.WinForms.Gauge;
using System;
using System.Drawing;
using SysaVo.ChartFX.Base;

internal class LabelPlacement
{
    private readonly SizeF _Size;
    private readonly PointF _Position;
    private readonly ChartFX.WinForms.Gauge.Primitives.IHasLayout _View;
    /// <summary>
    /// Set only through SetAlignment and never cleared; once set, ComputeOffset ignores an
    /// AnchorPoint layout target and anchors to this alignment instead.
    /// </summary>
    private System.Drawing.ContentAlignment _OverridingAlignment;
    private bool _OverridingAlignmentExists;
    public LabelPlacement(ChartFX.WinForms.Gauge.Primitives.IHasLayout View, SizeF Size, PointF Position)
    {
        this._Size = Size;
        this._Position = Position;
        this._View = View;
        this._OverridingAlignmentExists = false;
    }

    public void SetAlignment(System.Drawing.ContentAlignment Alignment)
    {
        this._OverridingAlignment = Alignment;
        this._OverridingAlignmentExists = true;
    }

    public PointF Location
    {
        get
        {
            return this._Position;
        }
    }

    public SizeF Size
    {
        get
        {
            return this._Size;
        }
    }

    /// <summary>
    /// Vertical orientation first rotates with RotateAlignment, then maps as horizontal. The column
    /// decides: Center column gives Center, Right gives Far, Left gives Near. Example: vertical
    /// TopCenter rotates to MiddleRight, giving Far.
    /// </summary>
    public static System.Drawing.StringAlignment ToHorizontalAlignment(System.Drawing.ContentAlignment Alignment, ChartFX.WinForms.Gauge.Customization.Orientation Orientation)
    {
        if (Orientation == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical)
            return ToHorizontalAlignment(RotateAlignment(Alignment, Orientation), ChartFX.WinForms.Gauge.Customization.Orientation.Horizontal);
        switch (Alignment)
        {
            case System.Drawing.ContentAlignment.TopCenter:
            case System.Drawing.ContentAlignment.MiddleCenter:
            case System.Drawing.ContentAlignment.BottomCenter:
                return StringAlignment.Center;
            case System.Drawing.ContentAlignment.TopRight:
            case System.Drawing.ContentAlignment.MiddleRight:
            case System.Drawing.ContentAlignment.BottomRight:
                return StringAlignment.Far;
            default:
                return StringAlignment.Near;
        }
    }

    /// <summary>
    /// Uses the layout alignment, never the SetAlignment override.
    /// </summary>
    public StringAlignment HorizontalAlignment
    {
        get
        {
            return ToHorizontalAlignment(this._View.Layout.Alignment, this._View.RelatedGauge.RenderingSystem.GetOrientation2());
        }
    }

    /// <summary>
    /// Same rotation, but the row decides: Middle gives Center, Bottom gives Far, Top gives Near.
    /// Example: vertical MiddleLeft rotates to TopCenter, giving Near.
    /// </summary>
    public static System.Drawing.StringAlignment ToVerticalAlignment(System.Drawing.ContentAlignment Alignment, ChartFX.WinForms.Gauge.Customization.Orientation Orientation)
    {
        if (Orientation == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical)
            return ToVerticalAlignment(RotateAlignment(Alignment, Orientation), ChartFX.WinForms.Gauge.Customization.Orientation.Horizontal);
        switch (Alignment)
        {
            case System.Drawing.ContentAlignment.MiddleLeft:
            case System.Drawing.ContentAlignment.MiddleCenter:
            case System.Drawing.ContentAlignment.MiddleRight:
                return StringAlignment.Center;
            case System.Drawing.ContentAlignment.BottomLeft:
            case System.Drawing.ContentAlignment.BottomCenter:
            case System.Drawing.ContentAlignment.BottomRight:
                return StringAlignment.Far;
            default:
                return StringAlignment.Near;
        }
    }

    public StringAlignment VerticalAlignment
    {
        get
        {
            return ToVerticalAlignment(this._View.Layout.Alignment, this._View.RelatedGauge.RenderingSystem.GetOrientation2());
        }
    }

    /// <summary>
    /// Moves left by the full width for Far and half for Center. Example: X 10, width 40, Center
    /// gives -10.
    /// </summary>
    public float X
    {
        get
        {
            float On = 0;
            switch (this.HorizontalAlignment)
            {
                case StringAlignment.Far:
                    On -= this._Size.Width;
                    break;
                case StringAlignment.Center:
                    On -= this._Size.Width / 2;
                    break;
                case StringAlignment.Near:
                default:
                    On += 0;
                    break;
            }
            return this._Position.X + On;
        }
    }

    /// <summary>
    /// Adds rather than subtracts, unlike X: full height for Far, half for Center. Example: Y 5,
    /// height 20, Far gives 25.
    /// </summary>
    public float Y
    {
        get
        {
            float offset = 0f;
            switch (this.VerticalAlignment)
            {
                case System.Drawing.StringAlignment.Far:
                {
                    offset = this._Size.Height;
                    break;
                }
                case System.Drawing.StringAlignment.Center:
                {
                    offset = this._Size.Height / 2f;
                    break;
                }
                case System.Drawing.StringAlignment.Near:
                default:
                {
                    offset = 0f;
                    break;
                }
            }
            return this._Position.Y + offset;
        }
    }

    public PointF Position
    {
        get
        {
            return new PointF(this.X, this.Y);
        }
    }

    /// <summary>
    /// For vertical orientation, moves each of the nine alignments as if the 3x3 grid were turned a
    /// quarter turn clockwise: TopLeft to TopRight to BottomRight to BottomLeft to TopLeft,
    /// TopCenter to MiddleRight to BottomCenter to MiddleLeft to TopCenter, and MiddleCenter stays.
    /// Any other value throws NotImplementedException. Horizontal orientation returns the input
    /// unchanged.
    /// </summary>
    public static System.Drawing.ContentAlignment RotateAlignment(System.Drawing.ContentAlignment Alignment, ChartFX.WinForms.Gauge.Customization.Orientation Orientation)
    {
        if (Orientation == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical)
            switch (Alignment)
            {
                case System.Drawing.ContentAlignment.BottomRight:
                    Alignment = System.Drawing.ContentAlignment.BottomLeft;
                    break;
                case System.Drawing.ContentAlignment.MiddleRight:
                    Alignment = System.Drawing.ContentAlignment.BottomCenter;
                    break;
                case System.Drawing.ContentAlignment.TopRight:
                    Alignment = System.Drawing.ContentAlignment.BottomRight;
                    break;
                case System.Drawing.ContentAlignment.BottomCenter:
                    Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                    break;
                case System.Drawing.ContentAlignment.MiddleCenter:
                    break;
                case System.Drawing.ContentAlignment.TopCenter:
                    Alignment = System.Drawing.ContentAlignment.MiddleRight;
                    break;
                case System.Drawing.ContentAlignment.BottomLeft:
                    Alignment = System.Drawing.ContentAlignment.TopLeft;
                    break;
                case System.Drawing.ContentAlignment.MiddleLeft:
                    Alignment = System.Drawing.ContentAlignment.TopCenter;
                    break;
                case System.Drawing.ContentAlignment.TopLeft:
                    Alignment = System.Drawing.ContentAlignment.TopRight;
                    break;
                default:
                    throw new NotImplementedException("Should not be called.");
            }
        return Alignment;
    }

    /// <summary>
    /// The result is the anchor plus a text offset; the text offset is TextAlignmentLayout's offset
    /// over the label size added to the stored position, and zero when the size is empty.
    /// </summary>
    public System.Drawing.PointF ComputeOffset()
    {
        PointF empty;
        if (!(this._Size == SizeF.Empty))
        {
            SizeF size = this._Size;
            PointF position = this._Position;
            // A vertical gauge whose leaf turns with orientation turns the label box: width and
            // height swap and the position becomes (Y + Height, -X). Example: position (10, 5),
            // size 40x20 becomes (25, -10), size 20x40.
            if ((this._View.RelatedGauge.RenderingSystem.GetOrientation2() == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical) && this._View.Layout.IsLeafRotatedWithOrientation)
            {
                size = new SizeF(this._Size.Height, this._Size.Width);
                position = new PointF(this._Position.Y + this._Size.Height, -this._Position.X);
            }
            TextAlignmentLayout layout = new TextAlignmentLayout(this.HorizontalAlignment, this.VerticalAlignment, size);
            empty = new PointF(position.X + layout.HorizontalOffset, position.Y + layout.VerticalOffset);
        }
        else
        {
            empty = PointF.Empty;
        }
        System.Drawing.PointF anchorPoint;
        GaugeRenderer2 renderer = this._View.RelatedGauge.RenderingSystem;
        // For vertical gauges the layout anchor point is mapped to (-Y + layout width, X) before
        // renderer.TransformPoint.
        if ((this._View.Layout.Target == ChartFX.WinForms.Gauge.LayoutTarget.AnchorPoint) && !this._OverridingAlignmentExists)
        {
            System.Drawing.PointF point = this._View.Layout.AnchorPoint;
            if (this._View.RelatedGauge.RenderingSystem.GetOrientation2() == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical)
            {
                point = new PointF(-point.Y + this._View.RelatedGauge.RenderingSystem.GetLayoutRectangle().Width, point.X);
            }
            anchorPoint = renderer.TransformPoint(point);
        }
        else
        {
            // The anchor is an edge or corner of the clip bounds measured from their center, with
            // Top alignments giving positive y. Example: a 200x100 clip and TopLeft give (-100,
            // 50). An unlisted horizontal alignment leaves (0, 0).
            System.Drawing.SizeF outerSize = renderer.GetClipBounds().Size;
            System.Drawing.ContentAlignment alignment = this._OverridingAlignmentExists ? this._OverridingAlignment : this._View.Layout.Alignment;
            alignment = RotateAlignment(alignment, this._View.RelatedGauge.RenderingSystem.GetOrientation2());
            float x = 0f;
            float y = 0f;
            switch (alignment)
            {
                case System.Drawing.ContentAlignment.TopLeft:
                case System.Drawing.ContentAlignment.MiddleLeft:
                case System.Drawing.ContentAlignment.BottomLeft:
                    x = -outerSize.Width / 2;
                    break;
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.BottomCenter:
                    x = 0;
                    break;
                case System.Drawing.ContentAlignment.TopRight:
                case System.Drawing.ContentAlignment.MiddleRight:
                case System.Drawing.ContentAlignment.BottomRight:
                    x = outerSize.Width / 2;
                    break;
            }
            switch (alignment)
            {
                case System.Drawing.ContentAlignment.TopLeft:
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.TopRight:
                    y = outerSize.Height / 2;
                    break;
                case System.Drawing.ContentAlignment.MiddleLeft:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.MiddleRight:
                    y = 0;
                    break;
                case System.Drawing.ContentAlignment.BottomLeft:
                case System.Drawing.ContentAlignment.BottomCenter:
                case System.Drawing.ContentAlignment.BottomRight:
                    y = -outerSize.Height / 2;
                    break;
            }
            anchorPoint = new PointF(x, y);
        }
        return new PointF(anchorPoint.X + empty.X, anchorPoint.Y + empty.Y);
    }
}
