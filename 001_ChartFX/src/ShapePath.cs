using ChartFX.WinForms.Gauge.VectorialEngine;
using SysaVo.ChartFX.Base;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal class ShapePath : IBlendable
{
    private readonly IBlendable shape;
    private readonly System.Drawing.Drawing2D.GraphicsPath graphicsPath;
    private bool enabled;
    private RectangleF bounds;

    public ShapePath(IBlendable shape, System.Drawing.Drawing2D.GraphicsPath graphicsPath)
    {
        this.shape = shape;
        this.graphicsPath = graphicsPath;
        this.enabled = shape.IsEnabled();
    }

    /// <summary>
    /// Gets the flags.
    /// </summary>
    /// <value>The flags.</value>
    public ElementFlags Flags
    {
        get
        {
            return this.shape.Flags;
        }
    }

    /// <summary>
    /// Gets the outline.
    /// </summary>
    /// <value>The outline.</value>
    public OutlineStyle Outline
    {
        get
        {
            return this.shape.Outline;
        }
    }

    /// <summary>
    /// Gets the opacity.
    /// </summary>
    /// <value>The opacity.</value>
    public Opacity Opacity
    {
        get
        {
            return this.shape.Opacity;
        }
    }

    /// <summary>
    /// Gets the tint.
    /// </summary>
    /// <returns>The tint.</returns>
    public System.Drawing.Color GetTint()
    {
        return this.shape.GetTint();
    }

    /// <summary>
    /// Gets the name of the brush that fills the shape.
    /// </summary>
    /// <value>The brush name.</value>
    public string BrushName
    {
        get
        {
            return this.shape.BrushName;
        }
    }

    /// <summary>
    /// Gets the mask.
    /// </summary>
    /// <value>The mask.</value>
    public MaskTypes Mask
    {
        get
        {
            return this.shape.Mask;
        }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
        get
        {
            return this.shape.Name;
        }
    }

    /// <summary>
    /// Gets the blending mode.
    /// </summary>
    /// <returns>The blending mode.</returns>
    public AdobeBlendingMode GetBlendingMode()
    {
        return this.shape.GetBlendingMode();
    }

    public bool IsEnabled()
    {
        return this.enabled;
    }

    public void SetEnabled(bool value)
    {
        this.enabled = value;
    }

    public void Dispose()
    {
        this.graphicsPath.Dispose();
    }

    /// <summary>
    /// Fills and outlines the shape path.
    /// </summary>
    /// <param name="graphics">Graphics device where the shape is drawn.</param>
    /// <param name="brushes">Cache of brushes and pens for the shape.</param>
    /// <param name="styles">Cache of brushes and pens for the masks.</param>
    /// <param name="masks">Masks applied to the shapes.</param>
    /// <param name="renderer">Renderer that owns the shape.</param>
    public void Draw(IGraphicsEx graphics, BrushCache brushes, StyleCache styles, MaskCollection masks, VectorialRenderer renderer)
    {
        MaskInfo mask = null;
        if (((this.Flags & ElementFlags.ColorSpot) != 0) && (styles != null) && (masks != null))
        {
            if ((this.Mask & MaskTypes.ShapeIndex) != 0)
            {
                mask = masks[renderer.Shapes.IndexOf(this)];
            }
            else
            {
                mask = masks[this];
            }
            if ((mask != null) && !mask.IsEnabled)
            {
                return;
            }
        }
        System.Drawing.Brush brush = null;
        if (((mask != null) && !mask.IsColorless) && ((this.Flags & ElementFlags.Color) != 0))
        {
            brush = styles.GetBrush(mask);
            if (brush == null)
            {
                byte alpha = mask.HasOpacity ? mask.Opacity : this.Opacity.Alpha();
                if (this.BrushName != null)
                {
                    brush = renderer.FindBrush(this.BrushName).CreateBrush(this, 0xff, mask, graphics);
                }
                else
                {
                    brush = new SolidBrush(System.Drawing.Color.FromArgb(alpha, mask.PrimaryColor));
                }
                styles.SetBrush(mask, brush);
            }
        }
        else if (((this.Flags & ElementFlags.Color) != 0) || ((this.Flags & ElementFlags.SemipermanentColor) != 0))
        {
            brush = brushes.GetBrush(this);
            if (brush == null)
            {
                if (this.BrushName != null)
                {
                    brush = renderer.FindBrush(this.BrushName).CreateDefaultBrush(this, graphics);
                }
                else
                {
                    brush = new SolidBrush(this.GetTint());
                }
                brushes.SetBrush(this, brush);
            }
        }
        if (brush != null)
        {
            graphics.FillPath(brush, this.Path);
        }
        if (this.Outline != null)
        {
            System.Drawing.Pen pen;
            if ((mask != null) && ((mask.PrimaryColor != System.Drawing.Color.Empty) && (brush == null)))
            {
                pen = styles.GetPen(mask);
                if (pen == null)
                {
                    System.Drawing.Color color = System.Drawing.Color.FromArgb(this.Opacity.Alpha(), mask.PrimaryColor);
                    float thickness = this.Outline.Thickness;
                    pen = styles.CreatePen(mask, color, thickness);
                }
            }
            else
            {
                pen = brushes.GetPen(this);
                if (pen == null)
                {
                    float thickness = this.Outline.Thickness;
                    pen = brushes.CreatePen(this, this.Outline.Color, thickness);
                }
            }
            graphics.DrawPath(pen, this.Path);
        }
    }

    /// <summary>
    /// Gets the bounding box.
    /// </summary>
    /// <value>The bounding box.</value>
    public RectangleF Bounds
    {
        get
        {
            if (this.bounds.IsEmpty)
            {
                this.bounds = this.graphicsPath.GetBounds();
            }
            return this.bounds;
        }
    }

    /// <summary>
    /// Gets the graphics path.
    /// </summary>
    /// <value>The graphics path.</value>
    public System.Drawing.Drawing2D.GraphicsPath Path
    {
        get
        {
            return this.graphicsPath;
        }
    }
}
