/*
 * Gives linear inner gauges a width-and-height size relative to the host gauge, with a default of
 * half by half. The size is saved through SizeData under the name Size. Designers see it both as
 * Size and as SerializedSize, which converts to and from GfxSizeF. Generated code writes only
 * SerializedSize, and only when the size differs from the default.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Internal;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Abstract base class for implementing inner gauges that can be oriented horizontally or vertically.
	/// </summary>
	[DefaultProperty("Size")]	
	public abstract class InnerBaseLinearGauge : InnerBaseGauge
	{
		/// <summary>
		/// One shared default is used by the constructor, ShouldSerializeSize and ResetSize, so all
		/// three agree.
		/// </summary>
		private static readonly SizeF DefaultSize = new SizeF(0.5f, 0.5f);
		private SizeF _size;
		protected InnerBaseLinearGauge(BaseGauge innerGauge)
			: base(innerGauge)
		{
			_size = DefaultSize;
		}
		protected override void SerializeImpl(bool bSaving, SysaVo.ChartFX.Base.IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			SizeData.SerializeSize(bSaving, pers, ref _size, "Size");
		}
		#region Properties
		/// <summary>
		/// Gets or sets the size of the element relative to the parent gauge.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(SizeValueConverter))]
		[EldevexCategory(EldevexCategoryType.Layout)]
		[Editor("ChartFX.Designer.Gauge.RelativeSizeEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof (UITypeEditor))]
		public SizeF Size
		{
			get { return _size; }
			set
			{
				_size = value;
				InvalidateRelatedGauge();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSize() { return _size != DefaultSize; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSize() { Size = DefaultSize; }
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public GfxSizeF SerializedSize
		{
			get
			{
				return new GfxSizeF(Size);
			}
			set
			{
				// Converts the designer's GfxSizeF back to SizeF and goes through the Size setter,
				// so the host is redrawn.
				Size = (SizeF)value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSerializedSize() { return ShouldSerializeSize(); }
		#endregion
	}
}
