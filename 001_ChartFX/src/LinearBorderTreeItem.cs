using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.VectorialEngine;

/// <summary>
/// A border or bar built from three images laid along the X axis, centered on it: the left end,
/// the middle repeated as often as the length needs, and the right end
/// </summary>
internal class LinearBorderTreeItem : ElementNode, BorderTreeItem
{
	private delegate void MaskChange(BorderTreeItem item);

	private readonly IHitTestTarget target;
	private readonly IColorable colorable;
	private readonly MetaDataComposite metadata;
	private readonly IFillerMetrics metrics;
	private readonly ArrayList maskChanges = new ArrayList();

	public LinearBorderTreeItem(IHitTestTarget target, IColorable colorable, MetaDataComposite metadata, IFillerMetrics metrics)
	{
		this.target = target;
		this.colorable = colorable;
		this.metadata = metadata;
		this.metrics = metrics;
	}

	// The three implementers of IFillerMetrics give the thickness as GetStartValue, the start as
	// GetEndValue and the end as GetThickness.
	private float Thickness {get {return metrics.GetStartValue();}}

	private float Start {get {return Math.Min(metrics.GetEndValue(), metrics.GetThickness());}}

	private float End {get {return Math.Max(metrics.GetEndValue(), metrics.GetThickness());}}

	private BorderMaskTreeItem CreatePiece(GdiCacheEntry entry, ExtremityProjection projection, float height)
	{
		BorderMaskTreeItem piece = new BorderMaskTreeItem(target, colorable, entry, metrics.GetOrigin(), projection);
		piece.Size = height / piece.Metrics().Height;
		foreach(MaskChange change in maskChanges)
			change(piece);
		return piece;
	}

	/// <summary>
	/// Places the piece with its left edge at x, centered on the X axis; returns its width
	/// </summary>
	private static float Place(BorderMaskTreeItem piece, float x)
	{
		DigitMetrics pieceMetrics = piece.Metrics();
		piece.Location = new PointF(x - pieceMetrics.Left * piece.Size, -(pieceMetrics.Top + pieceMetrics.Bottom) / 2f * piece.Size);
		return pieceMetrics.Width * piece.Size;
	}

	private float ExtremityWidth(MetaDataCompositeExtremity extremity, GdiCacheRegistry cache)
	{
		if(extremity.IsEmpty)
			return 0f;
		using(DigitMetrics extremityMetrics = new DigitMetrics(cache.GetEntry(extremity.Image)))
			return extremityMetrics.Width * Thickness * extremity.Ratio / extremityMetrics.Height;
	}

	/// <summary>
	/// The area between the two ends, as high as the inside of the middle image (its InsideColor
	/// shapes; the whole image when it has none), made smaller by edge on every side
	/// </summary>
	public GraphicsPath GetBorderClippingPath(float edge, RenderEventArgs e)
	{
		float left = Start + ((metrics.GetCoverage() & FillerCoverage.IncludeLeft) != 0 ? ExtremityWidth(metadata.Left, e.GdiCache) : 0f);
		float right = End - ((metrics.GetCoverage() & FillerCoverage.IncludeRight) != 0 ? ExtremityWidth(metadata.Right, e.GdiCache) : 0f);
		float bottom = -Thickness / 2f;
		float top = Thickness / 2f;
		GdiCacheEntry center = e.GdiCache.GetEntry(metadata.Center);
		using(DigitMetrics centerMetrics = new DigitMetrics(center))
		{
			RectangleF inside = RectangleF.Empty;
			foreach(ShapePath shape in center.Items)
			{
				if((shape.Mask & MaskTypes.InsideColor) == 0)
					continue;
				using(GraphicsPath shapePath = (GraphicsPath)shape.Path.Clone())
				{
					shapePath.Transform(centerMetrics.GetTransform());
					RectangleF bounds = shapePath.GetBounds();
					inside = inside.IsEmpty ? bounds : RectangleF.Union(inside, bounds);
				}
			}
			if(!inside.IsEmpty)
			{
				// The middle pieces are centered on the X axis (see Place).
				float scale = Thickness / centerMetrics.Height;
				float middle = (centerMetrics.Top + centerMetrics.Bottom) / 2f;
				bottom = (inside.Top - middle) * scale;
				top = (inside.Bottom - middle) * scale;
			}
		}
		GraphicsPath path = new GraphicsPath();
		path.AddRectangle(RectangleF.FromLTRB(left + edge, bottom + edge, right - edge, top - edge));
		return path;
	}

	public override void ArrangeContent(RenderEventArgs e)
	{
		Children.Clear();
		float thickness = Thickness;
		float left = Start;
		float right = End;
		if(!metadata.Left.IsEmpty)
		{
			BorderMaskTreeItem piece = CreatePiece(e.GdiCache.GetEntry(metadata.Left.Image), metadata.Left.Projection, thickness * metadata.Left.Ratio);
			float width = piece.Metrics().Width * piece.Size;
			Place(piece, (metrics.GetCoverage() & FillerCoverage.IncludeLeft) != 0 ? left : left - width);
			if((metrics.GetCoverage() & FillerCoverage.IncludeLeft) != 0)
				left += width;
			Children.Add(piece);
		}
		if(!metadata.Right.IsEmpty)
		{
			BorderMaskTreeItem piece = CreatePiece(e.GdiCache.GetEntry(metadata.Right.Image), metadata.Right.Projection, thickness * metadata.Right.Ratio);
			float width = piece.Metrics().Width * piece.Size;
			Place(piece, (metrics.GetCoverage() & FillerCoverage.IncludeRight) != 0 ? right - width : right);
			if((metrics.GetCoverage() & FillerCoverage.IncludeRight) != 0)
				right -= width;
			Children.Add(piece);
		}
		// The middle image is repeated from the left end; the last copy ends at the right end and
		// overlaps the one before. Only a length shorter than one copy needs a clip.
		GdiCacheEntry center = e.GdiCache.GetEntry(metadata.Center);
		ElementNode middle = new ElementNode();
		for(float x = left; x < right; )
		{
			BorderMaskTreeItem piece = CreatePiece(center, ExtremityProjection.Default, thickness);
			float width = piece.Metrics().Width * piece.Size;
			if(width <= 0f)
				break;
			if(x + width > right)
			{
				if(x > left)
					x = right - width;
				else
					middle.ClippingClosedPath = new HitTestPath(ClipKind.Inside, RectangleF.FromLTRB(left, -thickness, right, thickness));
			}
			Place(piece, x);
			middle.Children.Add(piece);
			x += width;
		}
		Children.Add(middle);
		base.ArrangeContent(e);
	}

	void BorderTreeItem.UpdateMask(MaskTypes types, bool enabled)
	{
		AddMaskChange(delegate(BorderTreeItem item) { item.UpdateMask(types, enabled); });
	}

	void BorderTreeItem.SetMaskTypeEnabled(MaskTypes type, bool enabled)
	{
		AddMaskChange(delegate(BorderTreeItem item) { item.SetMaskTypeEnabled(type, enabled); });
	}

	void BorderTreeItem.SetExactMaskTypeEnabled(MaskTypes type, bool enabled)
	{
		AddMaskChange(delegate(BorderTreeItem item) { item.SetExactMaskTypeEnabled(type, enabled); });
	}

	/// <summary>
	/// Applies the change to the pieces already built and to those built later
	/// </summary>
	private void AddMaskChange(MaskChange change)
	{
		maskChanges.Add(change);
		foreach(GraphicNode node in Children)
			ApplyMaskChange(node, change);
	}

	private static void ApplyMaskChange(GraphicNode node, MaskChange change)
	{
		if(node is BorderTreeItem)
			change((BorderTreeItem)node);
		else if(node is ElementNode)
			foreach(GraphicNode child in ((ElementNode)node).Children)
				ApplyMaskChange(child, change);
	}
}
