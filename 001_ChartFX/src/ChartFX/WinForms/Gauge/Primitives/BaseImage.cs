using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;

using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;

namespace ChartFX.WinForms.Gauge.Primitives
{
    /// <summary>
    /// Defines an abstract class which represents an image specific to the <see cref="RadialGauge"/> instance.
    /// </summary>
    [Editor("ChartFX.Designer.Gauge.BaseImageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
    [TypeConverter(typeof(ImagePropertyConverter))]
    [DefaultProperty("ImageUrl")]
    public abstract class BaseImage : Annotation, IRotatable, IHitTestTarget, ISizeable, IDisposable
    {
        private const float XDefaultSize = 0.3f;
        private const string def_xToolTip = "";
        private const ImageSizeMode def_xSizeMode = ImageSizeMode.Normal;

        internal abstract DrawingContext CreateLeaf(RenderEventArgs e);

        internal abstract bool IsNullImage { get; }
        internal abstract PointF GetLeafCenter(SizeF relativeSize);

        /// <summary>
        /// Initializes an instance of the <see cref="BaseImage"/> class with default field values.
        /// </summary>
        protected BaseImage()
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="BaseImage"/> class with a specified stream.
        /// </summary>
        /// <param name="stream">A specified stream used to load the image from.</param>
        protected BaseImage(System.IO.Stream stream)
        {
            LoadFromContent(stream);
        }
        /// <summary>
        /// Initializes an instance of the <see cref="BaseImage"/> class with a specified content.
        /// </summary>
        /// <param name="content">A specified byte array used to load the image from.</param>
        protected BaseImage(byte[] content)
        {
            LoadFromContent(content);
        }
        /// <summary>
        /// Initializes an instance of the <see cref="BaseImage"/> class with a specified image path.
        /// </summary>
        /// <param name="imagePath">A specified image path used to load the image from.</param>
        protected BaseImage(string imagePath)
        {
            if (imagePath == null)
                throw new ArgumentNullException("imagePath");

            LoadFromContent(GetFileInfoFromPath(imagePath));
        }

        /// <summary>
        /// Serializes or deserializes the <see cref="BaseImage"/> object based on a specified
        /// SysaVo.ChartFX.Base.IPersistBase serializer and a Boolean operation flag.
        /// </summary>
        /// <param name="bSaving">
        /// When true, serializes the <see cref="BaseImage"/> object to the given
        /// <see cref="SysaVo.ChartFX.Base.IPersistBase"/> object; when false, deserializes
        /// the object from the IPersistBase object.
        /// </param>
        /// <param name="pers">
        /// A specified SysaVo.ChartFX.IPersistBase object used to serialize and deserialize
        /// the data of the BaseImage object.
        /// </param>
        protected override void SerializeImpl(bool bSaving, SysaVo.ChartFX.Base.IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);
            pers.Serialize("Size", ref m_xSize, XDefaultSize);
            m_xSizeMode = (ImageSizeMode)pers.Serialize("SizeMode", m_xSizeMode, def_xSizeMode);
            pers.Serialize("ToolTip", ref m_xToolTip);
        }

        #region IHitTestTarget Implementation
        string IHitTestTarget.ToolTip
        {
            get { return m_xToolTip; }

            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                m_xToolTip = value;
            }
        }

        string IHitTestTarget.DisplayedToolTip
        {
            get { return GaugeUtilities.GetDisplayText(this); }
        }
        #endregion

        #region IDisposable Implementation
#pragma warning disable 1591
        /// <summary>Releases all resources used by this <see cref="BaseImage"/>.</summary>
        public abstract void Dispose();
#pragma warning restore 1591
        #endregion

        #region Physical size
        /// <summary>
        /// Gets the physical size of the image.
        /// </summary>
        /// <value>The physical size of the image.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Size PhysicalSize
        {
            get
            {
                if (IsNullImage)
                    return System.Drawing.Size.Empty;
                else
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Gets the physical width of the image.
        /// </summary>
        /// <value>The physical width of the image.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PhysicalWidth
        {
            get { return this.PhysicalSize.Width; }
        }

        /// <summary>
        /// Gets the physical height of the image.
        /// </summary>
        /// <value>The physical height of the image.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PhysicalHeight
        {
            get { return this.PhysicalSize.Height; }
        }
        #endregion

        #region SizeMode
        /// <summary>
        /// Gets/sets a value indicating how the image should be sized or stretched to fit its container.
        /// </summary>
        /// <value>One of the values from SizedMode enum.</value>
        [RefreshProperties(RefreshProperties.All)]
        [LocalizedDescription("BaseImage.SizeMode")]
        [NotifyParentProperty(true)]
        [EldevexCategory(EldevexCategoryType.Layout)]
        [DefaultValue(def_xSizeMode)]
        public ImageSizeMode SizeMode
        {
            get { return m_xSizeMode; }

            set
            {
                EnumStrings.Validate(value);
                m_xSizeMode = value;
                InvalidateRelatedGauge();
            }
        }
        #endregion

        #region IRotatable Implementation
        internal override void rootNode_Update(object sender, RenderEventArgs e)
        {
            RootNode.Children.Clear();

            if (!Visible)
                return;

            if (IsNullImage)
                return;

            DrawingContext leaf = CreateLeaf(e);
            // The leaf is one unit wide per unit of its Size (a vector image two, see DigitMetrics).
            leaf.Size = ResolveSize(e) / (leaf is BorderMaskTreeItem ? ((BorderMaskTreeItem)leaf).Metrics().Width : 1f);
            RootNode.Children.Add(leaf);

            base.rootNode_Update(sender, e);
        }

        /// <summary>
        /// Gets the effective angle of the image instance.
        /// </summary>
        /// <value>The effective angle of the image instance.</value>
        protected override float AppliedAngle
        {
            get
            {
                float appliedAngle = (SizeMode != ImageSizeMode.Stretch) ? Angle : 0;

                if (RelatedGauge.RenderingSystem.Orientation == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical)
                    appliedAngle -= 90;

                return appliedAngle;
            }
        }
        #endregion

        #region Size
        /// <summary>
        /// Gets/sets a size of the image.
        /// </summary>
        /// <value>The size of the image, which is the value of the image width.</value>
        [Percentage(0.1f, 2.0f)]
        [DefaultValue(XDefaultSize)]
        [LocalizedDescription("BaseImage.Size")]
        [EldevexCategory(EldevexCategoryType.Layout)]
        [EditorAttribute("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        [NotifyParentProperty(true)]
        public float Size
        {
            get { return m_xSize; }

            set
            {
                if (value <= 0)
                    throw new ArgumentException("The width of an image should be greater than zero.");

                m_xSize = value;
                InvalidateRelatedGauge();
            }
        }

        private float ResolveSize(RenderEventArgs e)
        {
            float resolvedSize;

            switch (this.SizeMode)
            {
                case ImageSizeMode.Normal:
                    resolvedSize = this.RelatedGauge.RenderingSystem.MeasureInverseWidth(this.PhysicalWidth);
                    break;

                case ImageSizeMode.Stretch:
                    resolvedSize = this.RelatedGauge.RenderingSystem.RenderableRange.Width;
                    break;

                default:
                case ImageSizeMode.Custom:
                    resolvedSize = this.Size;
                    break;
            }

            return resolvedSize;
        }

        /// <summary>
        /// Returns the ration between the physical heigh and the physical width of the image instance.
        /// </summary>
        /// <returns>A float representing the ratio.</returns>
        protected float ComputeImageRatio()
        {
            switch (SizeMode)
            {
                case ImageSizeMode.Stretch:
                    return RelatedGauge.RenderingSystem.RenderableRange.Height / RelatedGauge.RenderingSystem.RenderableRange.Width;

                default:
                case ImageSizeMode.Normal:
                case ImageSizeMode.Custom:
                    return this.PhysicalHeight / (float)this.PhysicalWidth;
            }
        }
        #endregion

        #region Rendering
        internal override LabelPlacement CreateAligner(RenderEventArgs e)
        {
            float resolvedSize = this.ResolveSize(e);
            System.Drawing.SizeF relativeSize = IsNullImage ? System.Drawing.SizeF.Empty : new System.Drawing.SizeF(resolvedSize, resolvedSize * ComputeImageRatio());
            LabelPlacement aligner = new LabelPlacement(this, relativeSize, IsNullImage ? (PointF)Point.Empty : GetLeafCenter(relativeSize));

            if (SizeMode == ImageSizeMode.Stretch)
                aligner.SetAlignment(System.Drawing.ContentAlignment.MiddleCenter);

            return aligner;
        }
        #endregion

        #region File and path mgt
        private FileInfo GetFileInfoFromPath(string imagePath)
        {
            return new FileInfo(imagePath);
        }

        private void LoadFromContent(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            stream.Position = 0L;
            using (BinaryReader reader = new BinaryReader(stream))
            {
                LoadFromContent(reader.ReadBytes((int)stream.Length));
            }
        }

        private void LoadFromContent(FileInfo file)
        {
            if (file == null)
                throw new ArgumentNullException("imagePath");

            if (file.Exists == false)
                throw new ArgumentException(string.Format("The file \"{0}\" does not exist.", file.FullName), "imagePath");

            using (FileStream stream = file.OpenRead())
            {
                LoadFromContent(stream);
            }
        }

        /// <summary>
        /// Loads raw image data to construct the <see cref="BaseImage"/> instance.
        /// </summary>
        /// <param name="content">Raw image data to load.</param>
        protected abstract void LoadFromContent(byte[] content);
        #endregion

        #region Fields Variables
        private float m_xSize = XDefaultSize;
        private string m_xToolTip = def_xToolTip;
        private ImageSizeMode m_xSizeMode = def_xSizeMode;
        #endregion
    }
}
