/*
 * Declares the internal service contracts that designer code uses to query and edit a gauge
 * without depending on its concrete types. Most members exchange elements as plain object and
 * address them by integer indices, such as a scale index paired with an indicator, strip or
 * section index. IGaugeServiceProvider hands out services by Type, optionally with an extra
 * parameter, and the public IGaugeServiceProviderContainer returns that provider as a plain
 * object. Each interface carries a PropertyKind attribute.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Primitives;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using System.Collections.Specialized;
using System.Resources;

namespace ChartFX.WinForms.Gauge.Designer.Services
{
	/// <summary>
	/// Images are looked up by element Type rather than by instance, and the transparent color is
	/// exposed as a separate value rather than baked into each image.
	/// </summary>
	[PropertyKind(PropertyKind.Extended)]
	internal interface IGaugeToolboxService
	{
		Image GetImage(Type type);
		Color TransparentColor { get; }
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IGaugeCoreService
	{
		// Scale
		int GetScaleCount();
		/// <summary>
		/// Maps a scale object back to the integer index that the per-scale methods in this and the
		/// strip, section and label services take.
		/// </summary>
		int GetScaleIndex(object scale);
		// Indicator
		int GetIndicatorCount(int scaleIndex);
		bool IsDraggableIndicator(object indicator);
		/// <summary>
		/// Reverse lookup for an indicator object; both indices come back through out parameters,
		/// so one call yields the pair that GetValue, FormatValue and IsMainIndicator expect.
		/// </summary>
		void GetIndicatorIndex(object indicator, out int scaleIndex, out int indicatorIndex);
		bool IsMainIndicator(int scaleIndex, int indicatorIndex);
		object MainIndicator
		{
			get;
		}
		double GetValue(int scaleIndex, int indicatorIndex);
		string FormatValue(int scaleIndex, int indicatorIndex);
		/// <summary>
		/// Unlike GetValue, this reads the value with no indices, and it is the only value in this
		/// interface that can also be written.
		/// </summary>
		double MainValue
		{
			get;
			set;
		}
		Type[] ValidIndicatorTypes
		{
			get;
		}
		/// <summary>
		/// The source indicator comes first and the target second, both typed as object.
		/// </summary>
		void CopyIndicatorProperties(object fromIndicator, object toIndicator);
		void AllowMainObjectRemoval(bool allow, object collection);
		bool IsIndicator(object obj);
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IGaugeTypeService
	{
		bool IsIndicator(object obj);
		bool IsTitle(object obj);
		bool IsRelatedToDigitalPanel(object obj);
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IGaugeSectionService
	{
		int AddNewSection(int scaleIndex);
		/// <summary>
		/// Sections are addressed by the same scale-and-section index pair that GetSection accepts,
		/// so its output can be fed straight back in.
		/// </summary>
		void GetSectionIndex(object section, out int scaleIndex, out int sectionIndex);
		object GetSection(int scaleIndex, int sectionIndex);
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IGaugeStripService
	{
		int GetStripCount(int scaleIndex);
		int AddNewStrip(int scaleIndex);
		object GetStrip(int scaleIndex, int stripIndex);
		void GetStripIndex(object strip, out int scaleIndex, out int stripIndex);
		float GetStripThickness(int scaleIndex, int stripIndex);
		/// <summary>
		/// The new value comes before the indices here, the reverse of the getter's argument order;
		/// SetStripRadius follows the same layout.
		/// </summary>
		void SetStripThickness(float thickness, int scaleIndex, int stripIndex);
		float GetStripRadius(int scaleIndex, int stripIndex);
		void SetStripRadius(float radius, int scaleIndex, int stripIndex);
		/// <summary>
		/// Three separate type tests on a strip object; the interface does not say whether more
		/// than one can be true for the same strip.
		/// </summary>
		bool IsGradientStrip(object strip);
		bool IsSolidStrip(object strip);
		bool IsPatternStrip(object strip);
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IGaugeTitleService
	{
		/// <summary>
		/// Titles are addressed by a single index with no scale index, unlike sections and strips.
		/// </summary>
		int AddNewTitle();
		PointF GetDefaultTitleLocation();
		/// <summary>
		/// The location comes before the index, as in the strip setters.
		/// </summary>
		void SetTitleLocation(PointF location, int titleIndex);
		int GetTitleIndex(object title);
		object GetTitle(int titleIndex);
	}

	[PropertyFlag(true)]
	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IGaugeServiceProvider
	{
		/// <summary>
		/// Both lookups return object, so callers must cast the result to the interface they asked
		/// for.
		/// </summary>
		object GetService(Type type);
		/// <summary>
		/// Same as GetService but with an extra argument passed through to the lookup.
		/// </summary>
		object GetParametrizedService(Type type, object parameter);
		Assembly CoreAssembly
		{
			get;
		}
	}

	/// <summary>
	/// Defines a method provinding access to an IGaugeServiceProvider object.
	/// </summary>
	[PropertyKind(PropertyKind.Fundamental)]
	[PropertyFlag(true)]
	public interface IGaugeServiceProviderContainer
	{
		/// <summary>
		/// Provide access to this IGaugeServiceProvider object.
		/// </summary>
		/// <returns>The IGaugeServiceProvider object reference.</returns>
		object GetProvider();
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IGaugeFontService
	{
		/// <summary>
		/// CreateFont takes its size as object, while CreateFixedSizeFont takes an int; GetSize and
		/// DefaultFontSize also expose the size as object.
		/// </summary>
		object CreateFont(string fontFamily, object fontSize, FontStyle style);
		object CreateFixedSizeFont(string fontFamily, int fixedSize, FontStyle style);
		object DefaultFontSize
		{
			get;
		}
		FontStyle DefaultFontStyle
		{
			get;
		}
		FontFamily DefaultFontFamily
		{
			get;
		}
		FontFamily GetFamily(object obj);
		object GetSize(object obj);
		FontStyle GetStyle(object obj);
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IGaugeValueFormatService
	{
		bool IsCustomValueFormat(object obj);
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IGaugeFillerService
	{
		bool IsFiller(object obj);
		bool IsCustomOriginFiller(object filler);
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IImageService
	{
		/// <summary>
		/// DrawImage fits an image object into the given bounds, while DrawCenteredImageFromStream
		/// reads the image from a stream and centers it within clientSize.
		/// </summary>
		void DrawImage(Graphics g, Rectangle bounds, object obj);
		void SetImageLocation(PointF location, object obj);
		bool IsCustomSize(object obj);
		bool IsStretch(object obj);
		/// <summary>
		/// GetImage and GetImageIndex form a lookup pair between an image object and its integer
		/// index.
		/// </summary>
		object GetImage(int imageIndex);
		int GetImageIndex(object image);
		void DrawCenteredImageFromStream(Graphics g, SizeF clientSize, Stream stream, bool bitmapRendering);
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface ILayoutService
	{
		bool HasAnchoredPoint(object obj);
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IBaseGaugeCoreService
	{
		Color BackColor
		{
			get;
		}

		Color InsideBorderColor
		{
			get;
		}

		bool IsBorderVisible
		{
			get;
		}

		PointF DefaultAnnotationLocation
		{
			get;
		}

		/// <summary>
		/// Writes PNG data to a stream the caller supplies, at the requested pixel size.
		/// </summary>
		void ExportToPng(Stream stream, Size size);

		Size Size
		{
			get;
		}

		bool AcceptNeedle
		{
			get;
		}

		string BaseGaugeRootNamespace
		{
			get;
		}

		IComponent Component
		{
			get;
		}

		IComponent RootComponent
		{
			get;
		}

		CultureInfo Culture
		{
			get;
		}

		bool HasPosition(object obj);
		bool HasCustomPosition(object obj);
		bool IsChildOfInnerGauge(object obj);
		bool IsTypeBaseGauge(Type type);
		bool IsBaseColorable(object obj);
		bool IsBorder(object obj);
		bool IsWinForms
		{
			get;
		}
		bool IsWebForms
		{
			get;
		}

		bool IsDesignTime
		{
			get;
		}

		bool IsReportingServices
		{
			get;
		}

		/// <summary>
		/// Export and import take the same object and stream pair, one writing the template and one
		/// reading it back.
		/// </summary>
		void ExportTemplate(object obj, Stream stream);
		void ImportTemplate(object obj, Stream stream);
		string EvaluateMacros(string text, object contextObject);
		/// <summary>
		/// The counter is changed only through separate increment and decrement calls; its value is
		/// not exposed.
		/// </summary>
		void IncrementCollectionEditorCounter();
		void DecrementCollectionEditorCounter();
		object CreateInnerGauge(Type innerGaugeType);
		void CopySpacer(string spacerLocation);
		void AddDataBinding(object element, string propertyName, object dataSource, string dataMember);
		/// <summary>
		/// Returns through out parameters the same data source and member that AddDataBinding takes
		/// for an element and property.
		/// </summary>
		void GetDataBinding(object element, string propertyName, out object dataSource, out string dataMember);
		/// <summary>
		/// Expression-based bindings are read here and added through AddBindingExpression, keyed by
		/// the same element and property name.
		/// </summary>
		string GetDataBindingExpression(object element, string propertyName);
		void AddBindingExpression(object element, string propertyName, string expression);
	}

	[PropertyKind(PropertyKind.Fundamental)]
	internal interface IDigitalGaugeCoreService
	{
		object Value
		{
			get;
		}
		string FormattedValue
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Custom)]
	internal interface IWebFormsGaugeControlDesignerService
	{
		string GetPersistInnerHtml(string sBase);
		void ReleaseResources();
		string GetDesignTimeHtml();
		void AppendVerbs(DesignerVerbCollection verbs);
		void ReplaceProperty(object objDesigner, IDictionary properties, string sName, Attribute[] attrExtra, bool bCopyAttributes, string sNewName);
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IStyleEditorService
	{
		void AddStyle(object style);
		void LoadStyles();
		Color FontColor(bool highlight);
		Color BackColor
		{
			get;
		}
		bool ContainsStyle(object style);
		/// <summary>
		/// Gives the grid position of a style through out parameters; CurrentRow can be set, while
		/// RowCount is read-only.
		/// </summary>
		void GetIndexes(object style, out int columnIndex, out int rowIndex);
		int CurrentRow
		{
			get;
			set;
		}
		int RowCount
		{
			get;
		}
		object SelectedStyle
		{
			get;
			set;
		}
		Size SubPanelSize
		{
			get;
		}
		/// <summary>
		/// Painting and mouse movement are forwarded as a Graphics object and a point.
		/// </summary>
		void OnPaint(Graphics g);
		void OnMouseMove(Point pt);
		void InvalidateTree();
		void SetOptionVisibility(string option, bool visibility);
		string StylePerformanceContext
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IStyleEditorAttribute
	{
		string RenderingOptionServiceName
		{
			get;
		}
		/// <summary>
		/// Columns and DisplayedRows are read-only values describing the style grid layout.
		/// </summary>
		int Columns
		{
			get;
		}
		int DisplayedRows
		{
			get;
		}
		float SvgRatioBetweenHeightAndWidth
		{
			get;
		}
		string[] RenderingOptions
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface ICustomLabelsService
	{
		/// <summary>
		/// Custom labels are stored per scale as a Hashtable; the setter takes the table first and
		/// the scale index second.
		/// </summary>
		Hashtable GetCustomLabels(int scaleIndex);
		void SetCustomLabels(Hashtable customLabels, int scaleIndex);
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IProductInfoService
	{
		string InstallPath
		{
			get;
		}
		string UserName
		{
			get;
		}
		string Company
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IPercentageAttribute
	{
		/// <summary>
		/// Min, Max and Precision are all read-only.
		/// </summary>
		float Min
		{
			get;
		}
		float Max
		{
			get;
		}
		int Precision
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IRadialScaleAppliedAnglesService
	{
		/// <summary>
		/// The applied angles are read per scale index, and FixStartAngle takes only that index.
		/// </summary>
		float AppliedStartAngle(int scaleIndex);
		float AppliedSweepAngle(int scaleIndex);
		void FixStartAngle(int scaleIndex);
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IRenderingSystemService
	{
		Matrix CreateInitialTransform();
		Size ContextSize
		{
			get;
		}
		PointF UserCenter
		{
			get;
		}
		RectangleF UserBoundingBox
		{
			get;
		}
		/// <summary>
		/// Points convert in both directions between system and user coordinates, sizes only toward
		/// user, and widths and heights only toward system, each axis on its own.
		/// </summary>
		PointF ToSystemPoint(PointF pt);
		PointF ToUserPoint(PointF pt);
		SizeF ToUserSize(SizeF systemSize);
		float ToSystemWidth(float userWidth);
		float ToSystemHeight(float userHeight);
		bool IsVerticalRenderingSystem
		{
			get;
		}
		bool IsRadialRenderingSystem
		{
			get;
		}

		/// <summary>
		/// The same three angle members appear on IRadialBorderService.
		/// </summary>
		bool IgnoreAllowableStartAndSweepAngle
		{
			get;
		}
		float AllowableStartAngle
		{
			get;
		}
		float AllowableSweepAngle
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IStyleCategoryService
	{
		string[] Categories
		{
			get;
		}
		string GetStyleCategory(object style);
		object[] GetStylesInCategory(string category);
		string Description
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IRenderingOptionService
	{
		bool IsOptionInitiallyRendered(string option);
		void SetOption(string option, bool value);
		void MakeRenderingOptionVisible(object obj, string option, bool visible);
		/// <summary>
		/// Takes the rendering option names as a StringCollection and returns a single string;
		/// IStyleEditorService exposes a property named StylePerformanceContext.
		/// </summary>
		string GetStylePerformanceContextFromRenderingOptions(StringCollection options);
	}

	[PropertyKind(PropertyKind.Custom)]
	internal interface IDesignTimeUrlResolverService
	{
		/// <summary>
		/// Resolves a URL relative to a component and returns the file as a FileInfo.
		/// </summary>
		FileInfo ResolveUrl(System.ComponentModel.IComponent component, string url);
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IDrawingTraceService
	{
		/// <summary>
		/// Takes a Graphics to use as the default and can be reset; IsEnabled reports whether
		/// tracing is active.
		/// </summary>
		void SetDefaultGraphics(Graphics g);
		void Reset();
		bool IsEnabled
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface ILicensingService
	{
		bool Trial
		{
			get;
		}
		string Message
		{
			get;
		}
		bool Expired
		{
			get;
		}
		int DaysRemaining
		{
			get;
		}
		string Serial
		{
			get;
		}
		bool CanRetrieveLicense
		{
			get;
		}
	}

	[PropertyKind(PropertyKind.Extended)]
	internal interface IRadialBorderService
	{
		/// <summary>
		/// Same angle members as IRenderingSystemService, with an extra Visible flag.
		/// </summary>
		bool IgnoreAllowableStartAndSweepAngle
		{
			get;
		}
		bool Visible
		{
			get;
		}
		float AllowableStartAngle
		{
			get;
		}
		float AllowableSweepAngle
		{
			get;
		}
	}
}
