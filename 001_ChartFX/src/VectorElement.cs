/*
 * Reads vector element attributes into a per-element style object that each subclass supplies
 * through Style. ReadAttribute dispatches on the attribute name. ParseStyle decodes opacity, fill,
 * stroke, stroke width and blending mode from the style text, and ParseMasks turns a '|'-separated
 * list into mask flags. The GroupStyle argument supplies group-level defaults for opacity, stroke
 * color and blending mode. ElementStyle accumulates flags and masks bitwise, exposes its values
 * through explicit interface members, and persists them through SerializeFields.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using ChartFX.WinForms.Gauge.VectorialEngine;
using SysaVo.ChartFX.Base;

#endregion

internal abstract class VectorElement
{
    public abstract void ReadElement(XmlReader xElement, GroupStyle serCtx);

    protected abstract ElementStyle Style { get; }

    public IPersistentAnnotation PublicStyle => this.Style;

    /// <summary>
    /// Clears any earlier mask, so only the latest list counts. Each part is trimmed and converted
    /// by name. A part that fails to convert is traced and counted as MaskTypes.Color. The Mask
    /// flag is added even if every part failed.
    /// </summary>
    private void ParseMasks(string masks)
    {
        this.Style.ResetMask();
        TypeConverter converter = TypeDescriptor.GetConverter(typeof (MaskTypes));
        foreach (string part in masks.Split('|'))
        {
            MaskTypes maskType;
            try
            {
                maskType = (MaskTypes) converter.ConvertFromInvariantString(part.Trim());
            }
            catch
            {
                maskType = MaskTypes.Color;
                Trace.WriteLine(string.Format("Convertion Error: {0}", part));
            }

            this.Style.AddMask(maskType);
        }

        this.Style.AddFlags(ElementFlags.Mask);
    }

    /// <summary>
    /// Attribute names not in the switch change nothing except the default-style step at the end.
    /// </summary>
    protected void ReadAttribute(string attrName, string attrValue, GroupStyle serCtx)
    {
        BooleanConverter converter = new BooleanConverter();
        switch (attrName)
        {
            case "style":
                ParseStyle(attrValue, serCtx);
                this.Style.AddFlags(ElementFlags.Styled);
                break;

            case "id":
                // An id may carry a mask list after its last "mask:". For example,
                // "needle1mask:Color" gives Id "needle1" and mask Color.
                int maskIndex = attrValue.LastIndexOf("mask:");
                if (maskIndex >= 0)
                {
                    this.Style.Id = attrValue.Substring(0, maskIndex);
                    ParseMasks(attrValue.Substring(maskIndex + "mask:".Length));
                }
                else
                    this.Style.Id = attrValue;
                break;

            case "eldevex:render":
                // BooleanConverter accepts only true or false text in any case; other text throws.
                this.Style.SetEnabled((bool) converter.ConvertFromString(attrValue));
                break;

            case "eldevex:exclude":
                // The exclude value ends up as the value returned by IsHitTestable.
                this.Style.IsDisabled = (bool) converter.ConvertFromString(attrValue);
                break;

            case "eldevex:mask":
                ParseMasks(attrValue);
                break;
        }

        // Runs after every attribute. Until a style attribute has set Styled, the element is given
        // a black fill with the group opacity, so an element without a style still draws. Once
        // ParseStyle has run, its values are kept.
        if ((this.Style.GetBlendingMode & ElementFlags.Styled) == 0)
        {
            this.Style.AddFlags(ElementFlags.Fill);
            this.Style.Color = Color.Black;
            this.Style.Opacity = serCtx.Opacity();
        }
    }

    private void ParseStyle(string styleValue, GroupStyle serCtx)
    {
        // A null result means the property is absent from the style text.
        string opacity = SvgUtils.GetAttributeValue(styleValue, "opacity:");
        string fill = SvgUtils.GetAttributeValue(styleValue, "fill:");
        string stroke = SvgUtils.GetAttributeValue(styleValue, "stroke:");

        // Parsed with the invariant culture so "0.5" reads the same in every locale. A missing
        // opacity inherits the group's.
        if (opacity != null)
            this.Style.Opacity = new Opacity(float.Parse(opacity, CultureInfo.InvariantCulture));
        else
            this.Style.Opacity = serCtx.Opacity();

        // Strips "url(#" and ")". For example, "url(#grad1)" has length 11, and Substring(5, 5)
        // gives "grad1".
        if (fill != null && fill.StartsWith("url(#"))
        {
            this.Style.BrushName = fill.Substring(5, fill.Length - 6);
            this.Style.AddFlags(ElementFlags.Gradient);
        }
        else if (fill != null && fill == "none")
            this.Style.Color = Color.Empty;
        else
        {
            // A missing fill defaults to black, while "none" above leaves the color empty and sets
            // no Fill flag.
            if (fill == null)
                this.Style.Color = Color.Black;
            else
                this.Style.Color = SvgUtils.ParseColor(fill);
            this.Style.AddFlags(ElementFlags.Fill);
            // Keeps the parsed RGB but takes the alpha from Opacity.Alpha(), so fill transparency
            // comes from opacity, not from the color text.
            this.Style.Color = Color.FromArgb(this.Style.Opacity.Alpha(), this.Style.GetTint());
        }

        // A stroke of "none" stays Empty, which means no pen. A missing stroke inherits the
        // group's stroke color.
        Color strokeColor = Color.Empty;
        if (stroke != null && stroke != "none")
            strokeColor = SvgUtils.ParseColor(stroke);
        else if (stroke == null)
            strokeColor = serCtx.StrokeColor();

        float strokeWidth = 1;
        string width = SvgUtils.GetAttributeValue(styleValue, "stroke-width:");
        if (width != null)
            strokeWidth = float.Parse(width, CultureInfo.InvariantCulture);

        // A pen and the Stroke flag are only set when a stroke color exists; it uses the same
        // opacity alpha as the fill.
        if (strokeColor != Color.Empty)
        {
            this.Style.Pen = new OutlineStyle(Color.FromArgb(this.Style.Opacity.Alpha(), strokeColor),
                strokeWidth);
            this.Style.AddFlags(ElementFlags.Stroke);
        }

        this.Style.BlendingMode = SvgUtils.ParseBlendingMode(styleValue);
        // Normal is treated as unset, so the group's mode is inherited. An element inside a group
        // with another mode therefore cannot choose Normal.
        if (this.Style.BlendingMode == AdobeBlendingMode.Normal)
            this.Style.BlendingMode = serCtx.BlendingMode();
    }

    protected VectorElement()
    {
    }

    /// <summary>
    /// Holds one element's parsed drawing state. The flags and mask only grow through AddFlags and
    /// AddMask, except when ResetMask clears the mask.
    /// </summary>
    protected abstract class ElementStyle : IPersistentAnnotation
    {
        private ElementFlags flags;
        private OutlineStyle _pen;
        private Opacity opacityBrush;
        private Color _color;
        private string _brushName;
        protected MaskTypes mask;
        private string id;
        private AdobeBlendingMode blendingMode;
        private bool enabled;
        private bool hitTestable;

        public abstract GraphicsPath GetOutlinePath();

        /// <summary>
        /// New styles start enabled, with Normal blending, no mask, and IsHitTestable false.
        /// </summary>
        public ElementStyle()
        {
            this.blendingMode = AdobeBlendingMode.Normal;
            this.ResetMask();
            this.enabled = true;
            this.hitTestable = false;
        }

        public virtual void Dispose()
        {
        }

        public bool IsHitTestable => this.hitTestable;

        bool IPersistentAnnotation.IsHitTestable() => IsHitTestable;

        public bool IsDisabled
        {
            set { this.hitTestable = value; }
        }

        /// <summary>
        /// Passes each field to ipr under a string key with its default. It is virtual so derived
        /// styles can persist more fields.
        /// </summary>
        protected virtual void SerializeFields(bool doLoad, IPersistBase ipr)
        {
            this.flags = (ElementFlags) ipr.Serialize("Flags", this.flags, ElementFlags.None);

            this._pen = (OutlineStyle) ipr.Serialize("Pen", this._pen, null, default(ObjFlags));

            this.opacityBrush = (Opacity) ipr.Serialize("Opacity", this.opacityBrush, null,
                default(ObjFlags));
            ipr.Serialize("Color", ref this._color);
            ipr.Serialize("BrushName", ref this._brushName);
            this.mask = (MaskTypes) ipr.Serialize("MaskType", this.mask, MaskTypes.None);
            ipr.Serialize("ID", ref this.id);
            this.blendingMode = (AdobeBlendingMode) ipr.Serialize("BlendingMode", this.blendingMode,
                AdobeBlendingMode.Normal);
        }

        void IPersistable.Serialize(bool doLoad, IPersistBase ipr) => SerializeFields(doLoad, ipr);

        public bool IsVisible => this.enabled;

        bool IBlendable.IsEnabled() => IsVisible;

        public void SetEnabled(bool value) => this.enabled = value;

        /// <summary>
        /// Returns the accumulated ElementFlags; ReadAttribute tests this value for Styled.
        /// </summary>
        public ElementFlags GetBlendingMode => this.flags;

        ElementFlags IBlendable.Flags => GetBlendingMode;

        public void AddFlags(ElementFlags sflags) => this.flags |= sflags;

        public OutlineStyle Pen
        {
            get { return this._pen; }
            set { this._pen = value; }
        }

        OutlineStyle IBlendable.Outline => Pen;

        public Opacity Opacity
        {
            get { return this.opacityBrush; }
            set { this.opacityBrush = value; }
        }

        /// <summary>
        /// Color is write-only, so its value is read through GetTint.
        /// </summary>
        public Color GetTint() => this._color;

        public Color Color
        {
            set { this._color = value; }
        }

        /// <summary>
        /// Returns the gradient name set by ParseStyle; IBlendable.BrushName reads it from here.
        /// </summary>
        public string IsEnabled => this._brushName;

        string IBlendable.BrushName => IsEnabled;

        public string BrushName
        {
            set { this._brushName = value; }
        }

        public MaskTypes MaskType => this.mask;

        MaskTypes IBlendable.Mask => MaskType;

        public void AddMask(MaskTypes value) => this.mask |= value;

        public void ResetMask() => this.mask = MaskTypes.None;

        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        string IBlendable.Name => Id;

        public AdobeBlendingMode BlendingMode
        {
            get { return this.blendingMode; }
            set { this.blendingMode = value; }
        }

        AdobeBlendingMode IBlendable.GetBlendingMode() => BlendingMode;

        /// <summary>
        /// Combines the runtime type name with the Id, for example "… (ID: needle1)".
        /// </summary>
        public override string ToString() => string.Format("{0} (ID: {1})", GetType().Name, this.id);
    }
}
