/*
 * Wraps a GDI+ Image that the renderer draws as a bitmap leaf, scaled by the ratio from
 * ComputeImageRatio. The image comes either from the Image setter or from bytes decoded in
 * LoadFromContent. Both paths dispose the image held before, so the instance disposes whatever
 * image it holds once that image is replaced or cleared.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Bitmap. Encapsulates a GDI+ bitmap and is used to display all bitmap formats
	/// supported by this type.
	/// </summary>
	[DefaultProperty("Image")]
	public class BitmapImage : BaseImage
	{
		private Image _image;
		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			byte[] content = null;
			if (bSaving && _image != null)
			{
				var ms = new MemoryStream();
				_image.Save(ms, ImageFormat.Png);
				content = ms.ToArray();
			}
			GaugeUtilities.SerializeBytes("Content", bSaving, pers, ref content);
			if (!bSaving) LoadFromContent(content);
		}
		protected override void LoadFromContent(byte[] content)
		{
			if (_image != null)
			{
				_image.Dispose();
				_image = null;
			}
			if (content != null)
			{
				// Bytes that cannot be decoded leave Image null instead of throwing.
				try
				{
					// Decodes from a copy of the bytes, and the stream is left open because a GDI+
					// bitmap reads from its source stream for its whole lifetime.
					var ms = new MemoryStream((byte[])content.Clone());
					_image = new Bitmap(ms);
				}
				catch { }
			}
		}
		#region BaseImage overrides
		internal override DrawingContext CreateLeaf(RenderEventArgs context)
		{
			return new BitmapImageLeaf(this, Image, ComputeImageRatio());
		}
		internal override bool IsNullImage { get { return Image == null; } }
		internal override PointF GetLeafCenter(SizeF relativeSize)
		{
			// Unlike the vector image, which is centered on its node, the bitmap leaf has its top left
			// corner on the origin, where the placement puts the top left corner of the image.
			return PointF.Empty;
		}
		public override Size PhysicalSize
		{
			get
			{
				if (Image != null) return Image.Size;
				return base.PhysicalSize;
			}
		}
		public override void Dispose()
		{
			if (_image != null)
			{
				_image.Dispose();
				_image = null;
			}
		}
		#endregion
		/// <summary>
		/// Gets or sets the bitmap.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("ChartFX.Designer.Gauge.ImageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof(UITypeEditor))]
		[LocalizedDescription("BitmapImage.Image")]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		public Image Image
		{
			get { return _image; }
			set
			{
				// The image held before is disposed, so an image that has been replaced must not
				// be used elsewhere afterwards.
				if (!ReferenceEquals(_image, value)) Dispose();
				_image = value;
				InvalidateRelatedGauge();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeImage() { return Image != null; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImage() { Image = null; }
	}
}
