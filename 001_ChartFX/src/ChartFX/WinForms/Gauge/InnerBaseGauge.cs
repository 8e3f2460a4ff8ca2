/*
 * Hosts a complete gauge inside another gauge as an annotation drawn in the layer above the
 * indicators. On each render update the frame, when the element is visible, is made to enclose the
 * inner gauge's root node, which it keeps from pass to pass. When LinkToMainValue is on, SyncLinkedValue copies the
 * host's indicator value into the inner gauge, and InnerGaugeCollection calls it after every
 * insertion. Dispose detaches the element from its collection and design site, disposes the inner
 * gauge, notifies the host gauge, and raises Disposed once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Abstract base class for inner gauge implementations.
	/// </summary>
	[ToolboxItem(false)]
	[Editor("ChartFX.Designer.Gauge.InnerBaseGaugeEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
		typeof(UITypeEditor))]
	[TypeConverter(typeof(ConstructorDescriptorConverter))]
	public abstract class InnerBaseGauge : Annotation, IComponent, ISupportInitialize
	{
		private const bool _frameIsPartOfContent = false;
		private readonly BaseGauge _innerGauge;
		private bool _linkToMainValue;
		private bool _isDisposed;
		private ISite _site;
		private EventHandler disposed;
		/// <summary>
		/// The accessors lock on the instance, so handlers can be added and removed from several
		/// threads.
		/// </summary>
		public event EventHandler Disposed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { disposed += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { disposed -= value; }
		}
		/// <summary>
		/// Wraps the gauge; the gauge then knows this element, and through it its host gauge.
		/// </summary>
		protected InnerBaseGauge(BaseGauge innerGauge)
		{
			_innerGauge = innerGauge;
			_innerGauge.RelatedInnerGauge = this;
		}
		internal override LayerOrder GetBehindIndicatorProcessingPass()
		{
			return LayerOrder.Above;
		}
		protected override void SerializeImpl(bool bSaving, IPersistBase pers)
		{
			base.SerializeImpl(bSaving, pers);
			// The inner gauge's own settings are saved as a nested object next to the link flag.
			pers.Serialize("InnerGauge", GetInnerGauge(), null, (ObjFlags)256);
			pers.Serialize("LinkToMainValue", ref _linkToMainValue, false);
		}
		internal override void rootNode_Update(object sender, RenderEventArgs context)
		{
			// The inner gauge's root stays in the frame from pass to pass (taking it out would dispose
			// the inner gauge's tree); a hidden element's frame is not drawn.
			RootNode.Visible = Visible;
			if (!Visible) return;
			var innerNode = GetInnerGauge().RootNode;
			if (RootNode.Children.Count == 0)
				RootNode.Children.Add(innerNode);
			base.rootNode_Update(sender, context);
			// The aligner may have built the inner gauge's own renderer, which takes the root as its
			// child; the frame takes it back.
			innerNode.SetOwner(RootNode);
		}
		#region IComponent Members
		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
		}
		void System.ComponentModel.ISupportInitialize.EndInit()
		{
		}
		ISite System.ComponentModel.IComponent.Site
		{
			get { return _site; }
			set { _site = value; }
		}
		private void OnDisposed(EventArgs e)
		{
			if (disposed != null)
				disposed(this, e);
		}
		#endregion
		[NotifyParentProperty(true)]
		[EldevexCategory(EldevexCategoryType.Layout)]
		[DefaultValue(false)]
		public bool LinkToMainValue
		{
			get { return _linkToMainValue; }
			set
			{
				// Turning the link on copies the value at once; turning it off leaves the inner
				// value as it is.
				_linkToMainValue = value;
				SyncLinkedValue();
				InvalidateRelatedGauge();
			}
		}
		internal void SyncLinkedValue()
		{
			// The copy is skipped when RelatedGauge is null or linking is off. For each side that
			// is a Gauge, the copy also waits until its main indicator has been created; other
			// gauge types are not checked. Both gauges are cast to IIndicator, so both must
			// implement it when linking.
			if (RelatedGauge == null || !LinkToMainValue) return;
			var doLink = true;
			var gauge = RelatedGauge as Gauge;
			if (gauge != null)
				doLink = gauge.MainIndicatorCreated;
			var innerGauge = GetInnerGauge() as Gauge;
			if (doLink && innerGauge != null)
				doLink = innerGauge.MainIndicatorCreated;
			if (doLink)
				((IIndicator)GetInnerGauge()).Value = ((IIndicator)RelatedGauge).Value;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BaseGauge GetInnerGauge() { return _innerGauge; }
		public void Dispose()
		{
			// A second call returns at once, so the cleanup runs and Disposed is raised only once.
			if (_isDisposed) return;
			// The host is kept in a local so it can still be notified after the element leaves its
			// collection.
			var gauge = RelatedGauge;
			var collection = (InnerGaugeCollection)((IElementItem)this).Collection;
			if (collection != null) collection.Remove(this);
			GetInnerGauge().Dispose();
			var site = ((IComponent)this).Site;
			if(site != null) site.Container.Remove(this);
			if (gauge != null)
				AngleMath.NotifyComponentChanged(gauge);
			_isDisposed = true;
			OnDisposed(EventArgs.Empty);
		}
		internal override LabelPlacement CreateAligner(RenderEventArgs context)
		{
			var innerGauge = GetInnerGauge().RenderingSystem;
			// When the inner gauge's orientation differs from the host's, width and height are
			// swapped; inner bounds of 200 by 50 become 50 by 200. The label center is then half
			// the width across and half the height with Y negated.
			var innerSize = innerGauge.GetClipBounds().Size;
			if (innerGauge.GetOrientation2() != RelatedGauge.RenderingSystem.GetOrientation2())
				innerSize = new SizeF(innerSize.Height, innerSize.Width);
			return new LabelPlacement(this, innerSize, new PointF(innerSize.Width * 0.5f, -innerSize.Height * 0.5f));
		}
		#region Excluded Members
		protected override float AppliedAngle
		{
			get
			{
				return base.AppliedAngle;
			}
		}
		#endregion
	}
}
