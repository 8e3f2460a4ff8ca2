/*
 * Works out the start and sweep angle a radial scale actually uses when its gauge border limits
 * which angles are allowed. Requested angles and the scale come from an IRadialMetrics, and the
 * allowed arc comes from the border's library item. When the limit applies, ChooseRegion
 * classifies how the requested arc relates to the allowed arc and ApplyRegion turns that class
 * into final angles; otherwise the requested angles pass through. Results are computed on the
 * first property read and cached until Invalidate. The nested AngleRange does the arc tests.
 */
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;
using System;
using System.Drawing;

internal class AllowableAngleResolver
{
    private readonly IRadialMetrics metrics;
    private float startAngle;
    private float sweepAngle;
    private AngleRegion region;
    /// <summary>
    /// False after construction or Invalidate, so the next read of StartAngle, SweepAngle or Region
    /// recomputes through Resolve.
    /// </summary>
    private bool resolved;

    public AllowableAngleResolver(IRadialMetrics metrics)
    {
        this.metrics = metrics;
        this.resolved = false;
    }

    public float StartAngle
    {
        get
        {
            if (!this.resolved)
            {
                this.Resolve();
            }
            return this.startAngle;
        }
    }

    public float SweepAngle
    {
        get
        {
            if (!this.resolved)
            {
                this.Resolve();
            }
            return this.sweepAngle;
        }
    }

    public AngleRegion Region
    {
        get
        {
            if (!this.resolved)
            {
                this.Resolve();
            }
            return this.region;
        }
    }

    /// <summary>
    /// Recomputes nothing itself; call it when the scale angles, the border or the global
    /// performance flags change.
    /// </summary>
    public void Invalidate()
    {
        this.resolved = false;
    }

    /// <summary>
    /// The cast throws InvalidCastException if the border's library item is not a
    /// MetaDataRadialBorder. ChooseRegion must run before ApplyRegion, which switches on the region
    /// ChooseRegion leaves behind.
    /// </summary>
    public void Resolve()
    {
        MetaDataRadialBorder curInst = (MetaDataRadialBorder)this.metrics.GetScale().RelatedGauge.GetBorder().GetLibraryItem();
        if (this.IsConstrained(curInst))
        {
            this.ChooseRegion(curInst);
            this.ApplyRegion(curInst);
        }
        else
        {
            this.startAngle = this.metrics.GetStartAngle();
            this.sweepAngle = this.metrics.GetSweepAngle();
            this.region = AngleRegion.Original;
        }
        this.resolved = true;
    }

    /// <summary>
    /// All four must hold: the ScalesAndBorder bit set in GlobalSettings.Instance.Performance, no
    /// opt-out on the border, no custom pivot (PointF.Empty) and a visible border.
    /// </summary>
    private bool IsConstrained(MetaDataRadialBorder border)
    {
        if ((GlobalSettings.Instance.Performance & RenderFlags.ScalesAndBorder) != 0 && !border.IgnoreAllowableStartAndSweepAngle && (this.metrics.GetScale().Pivot == PointF.Empty) && this.metrics.GetScale().RelatedGauge.GetBorder().Visible)
            return true;
        return false;
    }

    /// <summary>
    /// Keeps the first placement that fits: the requested arc inside the allowed arc (Original);
    /// only its start inside (Start); an arc of the requested sweep starting one sweep past the
    /// allowed start (Center); one starting one sweep past the allowed end (End). If none fits, the
    /// region stays None.
    /// </summary>
    private void ChooseRegion(MetaDataRadialBorder border)
    {
        this.region = AngleRegion.None;
        AngleRange helper = new AngleRange(border.AllowableStartAngle, border.AllowableSweepAngle);
        AngleRange helper2 = new AngleRange(this.metrics.GetStartAngle(), this.metrics.GetSweepAngle());
        if (helper.Covers(helper2))
        {
            this.region = AngleRegion.Original;
        }
        else if (helper.Contains(this.metrics.GetStartAngle()))
        {
            this.region = AngleRegion.Start;
        }
        else
        {
            AngleRange helper3 = new AngleRange(border.AllowableStartAngle + this.metrics.GetSweepAngle(), this.metrics.GetSweepAngle());
            if (helper.Covers(helper3))
            {
                this.region = AngleRegion.Center;
                return;
            }
            AngleRange helper4 = new AngleRange((border.AllowableStartAngle + border.AllowableSweepAngle) + this.metrics.GetSweepAngle(), this.metrics.GetSweepAngle());
            if (helper.Covers(helper4))
            {
                this.region = AngleRegion.End;
            }
        }
    }

    /// <summary>
    /// Example for Center with allowed start 30 and sweep 60: the start becomes NormalizeAngle(30 -
    /// 60) with the sweep kept at 60; a sweep of -60 starts exactly at 30.
    /// </summary>
    private void ApplyRegion(MetaDataRadialBorder border)
    {
        switch (this.region)
        {
            case AngleRegion.None:
                this.startAngle = border.AllowableStartAngle;
                this.sweepAngle = border.AllowableSweepAngle;
                return;

            case AngleRegion.Original:
                this.startAngle = this.metrics.GetStartAngle();
                this.sweepAngle = this.metrics.GetSweepAngle();
                return;

            // Keeps the requested start and trims the sweep to an edge of the allowed arc.
            // Example: start 100, allowed start 30, positive sweep gives 30 - 100 = -70 before
            // ModuloAngle.
            case AngleRegion.Start:
                this.startAngle = this.metrics.GetStartAngle();
                if (this.metrics.GetSweepAngle() < 0f)
                {
                    this.sweepAngle = (border.AllowableStartAngle + border.AllowableSweepAngle) - this.metrics.GetStartAngle();
                }
                else
                {
                    this.sweepAngle = border.AllowableStartAngle - this.metrics.GetStartAngle();
                }
                this.sweepAngle = AngleMath.ModuloAngle(this.sweepAngle);
                // A full turn is treated as no sweep, so the trimmed arc never spans the whole
                // circle.
                if ((this.sweepAngle == -360f) || (this.sweepAngle == 360f))
                {
                    this.sweepAngle = 0f;
                }
                return;

            case AngleRegion.Center:
                if (this.metrics.GetSweepAngle() < 0f)
                {
                    this.startAngle = border.AllowableStartAngle;
                }
                else
                {
                    this.startAngle = AngleMath.NormalizeAngle(border.AllowableStartAngle - this.metrics.GetSweepAngle());
                }
                this.sweepAngle = this.metrics.GetSweepAngle();
                return;

            // A negative sweep moves the start forward by its size so the arc still ends on the
            // allowed end.
            case AngleRegion.End:
                if (this.metrics.GetSweepAngle() > 0f)
                {
                    this.startAngle = AngleMath.NormalizeAngle(border.AllowableStartAngle + border.AllowableSweepAngle);
                }
                else
                {
                    this.startAngle = AngleMath.NormalizeAngle((border.AllowableStartAngle + border.AllowableSweepAngle) - this.metrics.GetSweepAngle());
                }
                this.sweepAngle = this.metrics.GetSweepAngle();
                return;
        }
        throw new NotImplementedException();
    }

    /// <summary>
    /// EndAngle and Extent turn the signed arc into the edge it runs forward from plus its unsigned
    /// length. Example: start 90, sweep -30 gives EndAngle NormalizeAngle(60) and Extent 30.
    /// </summary>
    internal class AngleRange
    {
        private readonly float start;
        private readonly float sweep;
        public AngleRange(float start, float sweep)
        {
            this.start = AngleMath.NormalizeAngle(start);
            this.sweep = AngleMath.ModuloAngle(sweep);
        }

        public float EndAngle
        {
            get
            {
                if (this.sweep < 0f)
                {
                    return AngleMath.NormalizeAngle(this.start + this.sweep);
                }
                return this.start;
            }
        }

        public float Extent
        {
            get
            {
                if (this.sweep < 0f)
                {
                    return -this.sweep;
                }
                return this.sweep;
            }
        }

        /// <summary>
        /// Fills the path's bounding rectangle in the color at alpha 100, then the ring segment in
        /// the full color on top.
        /// </summary>
        public void Draw(IGraphicsEx graphics, Color color)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = this.CreatePath())
            {
                RectangleF bounds = path.GetBounds();
                using (System.Drawing.Brush brush = new SolidBrush(Color.FromArgb(100, color)))
                {
                    graphics.FillRectangle(brush, bounds);
                }
                using (System.Drawing.Brush brush2 = new SolidBrush(color))
                {
                    graphics.FillPath(brush2, path);
                }
            }
        }

        /// <summary>
        /// Ring segment around the origin: the outer arc at radius 1.1 runs forward, the inner arc
        /// at radius 0.9 runs back, and CloseFigure joins the ends.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath CreatePath()
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddArc(new RectangleF(new PointF(-1.1f, -1.1f), new SizeF(2.2f, 2.2f)), this.EndAngle, this.Extent);
            path.AddArc(new RectangleF(new PointF(-0.9f, -0.9f), new SizeF(1.8f, 1.8f)), this.EndAngle + this.Extent, -this.Extent);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Shifts the angle and the far edge by 360 - EndAngle so the range begins at the seam,
        /// then compares them after NormalizeAngle.
        /// </summary>
        public bool Contains(float angle)
        {
            float rotation = 360f - this.EndAngle;
            return (AngleMath.NormalizeAngle(angle + rotation) <= AngleMath.NormalizeAngle((this.Extent + this.EndAngle) + rotation));
        }

        /// <summary>
        /// A shorter range never covers a longer one. Otherwise both edges and the midpoint of the
        /// other arc must lie inside; the midpoint test rejects an arc whose edges fall inside but
        /// which runs the other way round.
        /// </summary>
        public bool Covers(AngleRange other)
        {
            if (other.Extent == 0f)
            {
                return true;
            }
            if (this.Extent == 0f)
            {
                return false;
            }
            if ((other.EndAngle == this.EndAngle) && (other.Extent == this.Extent))
            {
                return true;
            }
            if (this.Extent < other.Extent)
            {
                return false;
            }
            return ((this.Contains(other.EndAngle) && this.Contains(AngleMath.NormalizeAngle(other.EndAngle + other.Extent))) && this.Contains(AngleMath.NormalizeAngle(other.EndAngle + (other.Extent / 2f))));
        }
    }
}
