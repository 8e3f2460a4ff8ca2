/*
 * Wraps a RadialGauge as an inner gauge sized by a single fraction of the host gauge's width, with
 * a default of 0.5. After the base update has framed the inner gauge, rootNode_Update passes half
 * of the host's measured width for that fraction to SetBALR on the root node. The size is saved
 * under the name Size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// An inner gauge that encapsulates a <see cref="RadialGauge"/>.
	/// </summary>
	[GaugeToolboxBitmap(typeof(InnerRadialGauge))]
	[DefaultProperty("Size")]
	public sealed class InnerRadialGauge : InnerBaseGauge, ISizeable
	{
		private const float _defaultSize = 0.5F;
		private float _size = _defaultSize;
		/// <summary>
		/// Initializes a new instance of the <see cref="InnerRadialGauge"/> class.
		/// </summary>
		public InnerRadialGauge() : base(new RadialGauge())
		{}
		/// <summary>
		/// Initializes a new instance of the <see cref="InnerRadialGauge"/> class that encapsulates the
		/// specified inner gauge.
		/// </summary>
		/// <param name="gauge">The <see cref="RadialGauge"/>.</param>
		public InnerRadialGauge(RadialGauge gauge) : base(gauge)
		{}
		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			// Persisted under Size with the same 0.5 default that the field starts with.
			pers.Serialize("Size", ref _size, _defaultSize);
		}
		internal override void rootNode_Update(object sender, RenderEventArgs context)
		{
			// Runs after the base update so it acts on the frame just built; if the host measures
			// a size of 0.5 as 200 units, SetBALR receives 100.
			base.rootNode_Update(sender, context);
			RootNode.Size = RelatedGauge.RenderingSystem.MeasureWidth(Size)*0.5F;
		}
		#region Changable Properties
		/// <summary>
		/// Gets or sets the size of the element relative to the parent element.
		/// </summary>
		[DefaultValue(_defaultSize)]
		[Editor("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof(UITypeEditor))]
		[Percentage(0.1F, 1.0F)]
		[EldevexCategory(EldevexCategoryType.Layout)]
		public float Size
		{
			get { return _size; }
			set
			{
				// Only zero and negative values are refused here; this setter checks no upper
				// limit.
				if (value <= 0.0f)
                    throw new ArgumentException("The size should be greater than zero.");
				_size = value;
				InvalidateRelatedGauge();
			}
		}
		#endregion
		#region Read Only Properties
		///<summary>
		/// Gets the gauge that is encapsulated by this inner gauge.
		///</summary>
		[EldevexCategory(EldevexCategoryType.Layout)]
		[LocalizedDescription("InnerRadialGauge.RadialGauge")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialGauge RadialGauge { get { return (RadialGauge) GetInnerGauge(); } }
		#endregion
	}
}
