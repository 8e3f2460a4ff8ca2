using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.VectorialEngine;

internal class BorderMaskTreeItem : DrawingContext, BorderTreeItem
{
	private sealed class MaskedPath : IDisposable
	{
		private readonly GraphicsPath path;

		private readonly ShapePath source;

		public GraphicsPath Path()
		{
			return path;
		}

		public ShapePath Source()
		{
			return source;
		}

		public MaskedPath(GraphicsPath path, ShapePath source)
		{
			this.path = path;
			this.source = source;
		}

		public void Dispose()
		{
			path.Dispose();
		}
	}

	private IColorable colorable;

	private MaskCollection masks;

	private MaskedPath[] maskedPaths;

	private StyleCache styleCache;

	private DigitMetrics metrics;

	private GdiCacheEntry cacheEntry;

	private ChildShape[] childShapes;

	private CachedPainter customizer;


	public BorderMaskTreeItem(IHitTestTarget target, IColorable colorable, GdiCacheEntry cacheEntry) : this(target, colorable, cacheEntry, FillDirection.Default)
	{
	}

	public BorderMaskTreeItem(IHitTestTarget target, IColorable colorable, GdiCacheEntry cacheEntry, FillDirection direction) : this(target, colorable, cacheEntry, direction, ExtremityProjection.Default)
	{
	}

	public BorderMaskTreeItem(IHitTestTarget target, IColorable colorable, GdiCacheEntry cacheEntry, FillDirection direction, ExtremityProjection projection) : base(target)
	{
		this.colorable = colorable;
		this.cacheEntry = cacheEntry;
		masks = cacheEntry.CreateRenderRequest();
		metrics = new DigitMetrics(cacheEntry, direction, projection);
		ArrayList arrayList = new ArrayList();
		bool hasVisibleItems = this.cacheEntry.HasVisibleItems;
		for (int i = 0; i < this.cacheEntry.Items.Count; i++)
		{
			ShapePath shapePath = this.cacheEntry.Items[i];
			if (hasVisibleItems && ((shapePath.Mask & MaskTypes.SpecialEffects) != 0 || shapePath.Mask == MaskTypes.None))
			{
				continue;
			}
			GraphicsPath clone = (GraphicsPath)shapePath.Path.Clone();
			clone.Transform(this.Metrics().GetTransform());
			arrayList.Add(new MaskedPath(clone, shapePath));
		}
		maskedPaths = (MaskedPath[])arrayList.ToArray(typeof(MaskedPath));
		LoadChildShapes();
	}

	public void SetExactTypeEnabled(MaskTypes type, bool enabled)
	{
		masks.SetExactTypeEnabled(type, enabled);
	}

	void BorderTreeItem.SetExactMaskTypeEnabled(MaskTypes type, bool enabled)
	{
		SetExactTypeEnabled(type, enabled);
	}

	public void SetTypeEnabled(MaskTypes type, bool enabled)
	{
		((BorderTreeItem)masks).SetMaskTypeEnabled(type, enabled);
	}

	void BorderTreeItem.SetMaskTypeEnabled(MaskTypes type, bool enabled)
	{
		SetTypeEnabled(type, enabled);
	}

	void BorderTreeItem.UpdateMask(MaskTypes types, bool enabled)
	{
		masks.SetMask(types, enabled);
	}

	private void LoadChildShapes()
	{
		ChildShape[] images = cacheEntry.Images;
		childShapes = new ChildShape[images.Length];
		for (int i = 0; i < images.Length; i++)
		{
			childShapes[i] = (ChildShape)images[i].Clone();
			childShapes[i].SetTarget(Target());
		}
	}

	public DigitMetrics Metrics()
	{
		return metrics;
	}

	public StyleCache GetStyleCache()
	{
		return styleCache;
	}

	public void SetStyleCache(StyleCache cache)
	{
		if (styleCache != null)
		{
			styleCache.Dispose();
		}
		styleCache = cache;
	}

	/// <summary>
	/// Paints the shadow of the image before the image
	/// </summary>
	public CachedPainter Customizer
	{
		get { return customizer; }
		set { customizer = value; }
	}

	public MaskCollection Masks()
	{
		return masks;
	}

	public override ChildShape[] GetChildShapes()
	{
		return childShapes;
	}

	public override GraphicsPath Path
	{
		get
		{
			MaskTypes maskTypes = MaskTypes.Shadow;
			if (Masks().CountMasks(MaskTypes.Shadow) == 0)
			{
				maskTypes = MaskTypes.Color;
			}
			GraphicsPath graphicsPath = new GraphicsPath();
			foreach (ShapePath item in cacheEntry.Items)
			{
				MaskInfo maskInfo = Masks()[item];
				if (maskInfo == null)
				{
					continue;
				}
				if ((maskInfo.MaskType & maskTypes) != 0)
				{
					if (maskInfo.IsEnabled)
					{
						graphicsPath.AddPath(item.Path, connect: false);
					}
				}
			}
			graphicsPath.Transform(this.Metrics().GetTransform());
			return graphicsPath;
		}
	}

	public override void Dispose()
	{
		metrics.Dispose();
		if (styleCache != null)
		{
			styleCache.Dispose();
		}
		if (childShapes != null)
		{
			ChildShape[] array = childShapes;
			foreach (ChildShape shape in array)
			{
				shape.Dispose();
			}
		}
		MaskedPath[] array2 = maskedPaths;
		foreach (MaskedPath maskedPath in array2)
		{
			maskedPath.Dispose();
		}
		base.Dispose();
	}

	public GraphicsPath[] GetPaths(MaskTypes type)
	{
		return GetPaths(type, includeAllTypes: false, includeDisabled: true);
	}

	private GraphicsPath[] GetPaths(MaskTypes type, bool includeAllTypes, bool includeDisabled)
	{
		if (Masks().Count == 0)
		{
			includeAllTypes = true;
			includeDisabled = true;
		}
		ArrayList arrayList = new ArrayList();
		MaskedPath[] array = maskedPaths;
		foreach (MaskedPath maskedPath in array)
		{
			MaskInfo maskInfo = Masks()[maskedPath.Source()];
			if (includeDisabled || maskInfo.IsEnabled)
			{
				if (includeAllTypes || (maskedPath.Source().Mask & type) != 0)
				{
					arrayList.Add(maskedPath.Path());
				}
			}
		}
		return (GraphicsPath[])arrayList.ToArray(typeof(GraphicsPath));
	}

	public override GraphicsPath[] Paths
	{
		get { return GetPaths(MaskTypes.None, includeAllTypes: true, includeDisabled: false); }
	}

	private void ApplyColor(MaskInfo[] maskInfos, Color color)
	{
		foreach (MaskInfo maskInfo in maskInfos)
		{
			maskInfo.SetPrimaryColor(color);
			if (!maskInfo.HasOpacity)
			{
				maskInfo.SetOpacity(colorable.AlphaTransparency);
			}
		}
	}

	protected override void OnPaint(IGraphicsEx graphics)
	{
		if (customizer != null)
		{
			customizer.RenderElement(this, graphics);
		}
		GraphicsState state = graphics.Save();
		Matrix matrix = graphics.Transform;
		matrix.Multiply(this.Metrics().GetTransform(), MatrixOrder.Prepend);
		graphics.Transform = matrix;
		if (colorable is IBorderPalette)
		{
			IBorderPalette palette = (IBorderPalette)colorable;
			for (int i = 0; i < palette.GetMetaData().Length; i++)
			{
				MaskInfo[] maskInfos = this.Masks().GetMasksOfType(palette.GetMetaData()[i]);
				ApplyColor(maskInfos, palette.IsVisible()[i]);
			}
		}
		else
		{
			ApplyColor(this.Masks().GetMasksOfType(MaskTypes.Color), colorable.AppliedColor);
		}
		if (styleCache != null)
		{
			cacheEntry.DrawImageItems(graphics, this.Masks(), styleCache);
		}
		else
		{
			cacheEntry.DrawImageItems(graphics, this.Masks());
		}
		graphics.Restore(state);
	}
}
