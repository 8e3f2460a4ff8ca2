/*
 * Holds SVG content as a byte array and turns it into a parsed vector picture and a GDI cache
 * entry, which the gauge renderer draws as a masked leaf. Setting Content parses the bytes at once
 * through LoadFromContent. That call first releases any parsed picture and cache entry, so the
 * stored bytes, the parsed state and the cache stay in step. ImageState and CachedImage are built
 * lazily on first read, and the cache is built from the parsed state at that moment. Saving and
 * loading persist only the raw bytes, under the name Content.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// SVG image. Used to display and manipulate graphic animations based on the SVG format.
	/// </summary>
	[DefaultProperty("Content")]
	public sealed class VectorImage : BaseImage
	{
		private VectorialImage _imageState;
		private GdiCacheEntry _cachedImage;
		byte[] _resource;
		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			GaugeUtilities.SerializeBytes("Content", bSaving, pers, ref _resource);
			if (!bSaving) Dispose();
		}
		/// <summary>
		/// Gets or sets the content of the element in the form of a byte array.
		/// </summary>
		[LocalizedDescription("VectorImage.Content")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ContentConverter))]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor("ChartFX.Designer.Gauge.ImageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof(UITypeEditor))]
		public byte[] Content
		{
			get
			{
				// A copy is returned so callers cannot change the stored bytes behind the parsed
				// picture.
				if (_resource == null) return null;
				return (byte[])_resource.Clone();
			}
			set
			{
				// Parsing happens here, so SVG that fails to load throws from the setter instead
				// of at draw time.
				LoadFromContent(value);
				InvalidateRelatedGauge();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeContent() { return Content != null; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetContent() { Content = null; }
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SerializedContent SerializedContent
		{
			get
			{
				var content = Content;
				if (content == null) return null;
				return new SerializedContent(Content);
			}
			set
			{
				if (value == null) Content = null;
				else Content = value.Resource;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSerializedContent() { return ShouldSerializeContent(); }
		internal GdiCacheEntry CachedImage
		{
			get
			{
				// Built once from the current parsed state; LoadFromContent and Dispose set it
				// back to null, so the next read builds a fresh entry.
				if (_cachedImage == null)
					_cachedImage = new GdiCacheEntry(new ImageStateProvider(ImageState));
				return _cachedImage;
			}
		}
		internal VectorialImage ImageState
		{
			get
			{
				// Parses again from the stored bytes when the parsed state has been released, for
				// example after Dispose; with no bytes it stays null.
				if (_imageState == null) LoadFromContent(Content);
				return _imageState;
			}
		}
		protected override void LoadFromContent(byte[] content)
		{
			// Both the old parsed picture and the cache entry are released before loading starts,
			// so they never survive a new load or a failed one.
			Dispose();
			if (content == null) _resource = null;
			else
			{
				try
				{
					_imageState = new VectorialImage();
					using (var ms = new MemoryStream(content))
					using (var sr = new StreamReader(ms))
						_imageState.LoadFromStream(sr);
					// The bytes are stored only after a successful parse, and as a copy, so later
					// changes to the caller's array do not reach them.
					_resource = (byte[])content.Clone();
				}
				catch (Exception ex)
				{
					// Clears the half-built state, then wraps the error in an
					// InvalidOperationException that keeps the original as its inner exception.
					Dispose();
					throw new InvalidOperationException(GfxResources.GetInstance().GetFormattedString("SvgLoadingError", new object[] { AssemblyMetadata.Instance.Company }), ex);
				}
			}
		}
		internal override DrawingContext CreateLeaf(RenderEventArgs context)
		{
			return new BorderMaskTreeItem(this, new ColorItem(Color.Empty), CachedImage);
		}
		internal override bool IsNullImage { get { return ImageState == null; } }
		internal override PointF GetLeafCenter(SizeF relativeSize)
		{
			// The center is half the width across and half the height with the Y value negated; a
			// 100 by 40 size gives (50, -20).
			return new PointF(relativeSize.Width * 0.5f, -relativeSize.Height * 0.5f);
		}
		public override Size PhysicalSize
		{
			get
			{
				if (ImageState != null)
				{
					var size = ImageState.Size();
					// The vector size is truncated to whole pixels, not rounded; 120.9 by 40.2
					// becomes 120 by 40.
					return new Size((int)size.Width, (int)size.Height);
				}
				return base.PhysicalSize;
			}
		}
		public override void Dispose()
		{
			if (_imageState != null) { _imageState.Dispose(); _imageState = null; }
			if (_cachedImage != null) { _cachedImage.Dispose(); _cachedImage = null; }
		}
	}
}
