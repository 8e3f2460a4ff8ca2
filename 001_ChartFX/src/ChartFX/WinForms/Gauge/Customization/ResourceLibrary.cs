using System;
using System.IO;
using System.Drawing;
using System.Collections;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.Customization
{
	/// <summary>
	/// Represents a set of meta data available to a gauge chart.
	/// </summary>
	public sealed class ResourceLibrary : IResourceLibrary
	{
		#region Fields

		private static object s_SyncRoot = new object();
		private static ResourceLibrary Instance = new ResourceLibrary();

		internal static readonly object PaletteResolveKey;
		internal static readonly object PaletteLoadKey;
		internal static readonly object DigitalMappingResolveKey;
		internal static readonly object DigitalMappingLoadKey;
		internal static readonly object VectorialImageResolveKey;
		internal static readonly object VectorialImageLoadKey;
		internal static readonly object BuiltInMetaDataResolveKey;
		internal static readonly object CustomMetaDataResolveKey;
		internal static readonly object MetaDataLoadKey;
		internal static readonly object ClearCompleteKey;

		ResourceCache m_ToResolve;
		MetaDataCache m_MetaDataToResolve;
		EventStore m_Events;

		#endregion

		#region ctors

		static ResourceLibrary()
		{
			PaletteResolveKey = new object();
			PaletteLoadKey = new object();
			DigitalMappingResolveKey = new object();
			DigitalMappingLoadKey = new object();
			VectorialImageResolveKey = new object();
			VectorialImageLoadKey = new object();
			BuiltInMetaDataResolveKey = new object();
			CustomMetaDataResolveKey = new object();
			MetaDataLoadKey = new object();
			ClearCompleteKey = new object();
		}

		private ResourceLibrary()
		{
			m_ToResolve = new ResourceCache( );
			m_MetaDataToResolve = new MetaDataCache();
			m_Events = new EventStore(this.SyncRoot);
		}

		#endregion


		#region Properties

		/// <summary>
		/// Get the singleton instance.
		/// </summary>
		public static ResourceLibrary Current
		{
			get
			{
				return Instance;
			}
		}

		internal EventStore Events
		{
			get
			{
				return m_Events;
			}
		}

		/// <summary>
		/// Gets the object used to synchronize the access to the library.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return s_SyncRoot;
			}
		}

		#endregion


		#region public events

		/// <summary>
		/// Occurs when one of the gauge chart's palettes is requested.
		/// </summary>
		public	event PaletteResolveHandler		PaletteResolve
		{
			add	     { m_Events.AddHandler(PaletteResolveKey, value); }
			remove   { m_Events.RemoveHandler(PaletteResolveKey, value); }
		}

		/// <summary>
		/// Occurs after a gauge chart's palette is loaded.
		/// </summary>
		public	event PaletteLoadHandler		PaletteLoad
		{
			add	     { m_Events.AddHandler(PaletteLoadKey, value); }
			remove   { m_Events.RemoveHandler(PaletteLoadKey, value); }
		}

		/// <summary>
		/// Occurs when one of the gauge chart's digital character mapping is requested.
		/// </summary>
		public	event DigitalMappingResolveHandler		DigitalMappingResolve
		{
			add	     { m_Events.AddHandler(DigitalMappingResolveKey, value); }
			remove   { m_Events.RemoveHandler(DigitalMappingResolveKey, value); }
		}


		/// <summary>
		/// Occurs after a gauge chart's digital character mapping is loaded.
		/// </summary>
		public	event EventHandler		DigitalMappingLoad
		{
			add	     { m_Events.AddHandler(DigitalMappingLoadKey, value); }
			remove   { m_Events.RemoveHandler(DigitalMappingLoadKey, value); }
		}

		/// <summary>
		/// Occurs when one of the gauge chart's vectorial image is requested.
		/// </summary>
		public	event VectorialImageResolveHandler		VectorialImageResolve
		{
			add	     { m_Events.AddHandler(VectorialImageResolveKey, value); }
			remove   { m_Events.RemoveHandler(VectorialImageResolveKey, value); }
		}

		/// <summary>
		/// Occurs after a gauge chart's vectorial image is loaded.
		/// </summary>
		public	event VectorialImageLoadHandler		VectorialImageLoad
		{
			add	     { m_Events.AddHandler(VectorialImageLoadKey, value); }
			remove   { m_Events.RemoveHandler(VectorialImageLoadKey, value); }
		}
		
		/// <summary>
		/// Occurs when one of the gauge chart's built-in meta data is requested.
		/// </summary>
		public	event BuiltInMetaDataResolveHandler		BuiltInMetaDataResolve
		{
			add	     { m_Events.AddHandler(BuiltInMetaDataResolveKey, value); }
			remove   { m_Events.RemoveHandler(BuiltInMetaDataResolveKey, value); }
		}

		/// <summary>
		/// Occurs when one of the gauge chart's custom meta data is requested.
		/// </summary>
		public	event CustomMetaDataResolveHandler		CustomMetaDataResolve
		{
			add	     { m_Events.AddHandler(CustomMetaDataResolveKey, value); }
			remove   { m_Events.RemoveHandler(CustomMetaDataResolveKey, value); }
		}

		/// <summary>
		/// Occurs after a gauge chart's meta data is loaded.
		/// </summary>
		public	event MetaDataLoadHandler		MetaDataLoad
		{
			add	     { m_Events.AddHandler(MetaDataLoadKey, value); }
			remove   { m_Events.RemoveHandler(MetaDataLoadKey, value); }
		}

		/// <summary>
		/// Occurs after a gauge chart's resource are cleared.
		/// </summary>
		public	event EventHandler					ClearComplete
		{
			add	     { m_Events.AddHandler(ClearCompleteKey, value); }
			remove   { m_Events.RemoveHandler(ClearCompleteKey, value); }
		}

		#endregion

		#region internal methods

		internal void ResolveStyle(ChartFX.WinForms.Gauge.Primitives.IStyle libraryStyle)
		{
			if (libraryStyle is Palette)
				this.GetPalette((Palette)libraryStyle);
			else
				this.ResolveMetaData(libraryStyle, null);
		}

		#endregion

		#region IResourceLibrary Members

		/// <summary>
		/// Unloads all the resource currently hold by the library.
		/// </summary>
		public void Clear()
		{
			lock (this.SyncRoot)
			{
				m_ToResolve.ClearAll();
				m_MetaDataToResolve.ClearAll();
			}

			EventHandler handler = this.Events.GetHandler(ClearCompleteKey) as EventHandler;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Releases all the resources hidden beneath the library.
		/// </summary>
		public void	Dispose()
		{
			lock (this.SyncRoot)
			{
				m_ToResolve.Dispose();
				m_MetaDataToResolve.Dispose();
			}
		}

		#endregion

		#region Metadata Handling

		/// <summary>
		/// Retrieves the meta data associated to a certain style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <param name="resolveHandler">The handler to call to resolve the meta data.</param>
		/// <returns>The resolved characteristics.</returns>
		private IMetaData ResolveMetaData(ChartFX.WinForms.Gauge.Primitives.IStyle style, CustomMetaDataResolveHandler resolveHandler)
		{
			return this.ResolveMetaData(style, StyleTargetTypes.NotSpecified, resolveHandler);
		}

		/// <summary>
		/// Retrieves the meta data associated to a certain style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <param name="callingTarget">The type of gauge chart.</param>
		/// <param name="resolveHandler">The handler to call to resolve the meta data.</param>
		/// <returns>The resolved characteristics.</returns>
		private IMetaData ResolveMetaData(ChartFX.WinForms.Gauge.Primitives.IStyle style, StyleTargetTypes callingTarget, CustomMetaDataResolveHandler resolveHandler)
		{
			IMetaData metaData = m_MetaDataToResolve.GetMetaData(style, callingTarget);

			// If the metaData has not been previously loaded...
			if (metaData == null)
			{
				bool isCloneNeeded = false;

				// Call the necessary event.
				if (style.BuiltIn)
				{
					CustomMetaDataResolveEventArgs customArgs = new CustomMetaDataResolveEventArgs(style, callingTarget, null);
					resolveHandler(this, customArgs);
					metaData = customArgs.MetaData;

					if (this.Events.GetHandler(BuiltInMetaDataResolveKey) != null)
					{
						isCloneNeeded = true;
						BuiltInMetaDataResolveHandler handler = (BuiltInMetaDataResolveHandler)this.Events.GetHandler(BuiltInMetaDataResolveKey);
						BuiltInMetaDataResolveEventArgs args = new BuiltInMetaDataResolveEventArgs(style, callingTarget, metaData);
						handler(this, args);
					}
				}
				else
				{
					if (this.Events.GetHandler(CustomMetaDataResolveKey) != null)
					{
						isCloneNeeded = true;
						CustomMetaDataResolveHandler handler = (CustomMetaDataResolveHandler)this.Events.GetHandler(CustomMetaDataResolveKey);
						Type metaDataType = GetMetaDataType(style);
						CustomMetaDataResolveEventArgs customArgs = new CustomMetaDataResolveEventArgs(style, callingTarget, metaDataType);
						handler(this, customArgs);
						metaData = customArgs.MetaData;
					}
				}

				// If the meta data has not been found by one of the event...
				if (metaData == null)
					throw new InvalidOperationException(String.Format("The meta-data related to style \"{0}\" and target \"{1}\" was not resolved.", 
						style, 
						callingTarget));

				// If the meta data has been provided by an event...
				// We need to make a copy of the meta data to ensure that the actual value of the libray won't be changed after the call.
				if (isCloneNeeded)
					metaData = (IMetaData)metaData.Clone();

				// Since the meta data returned must be available to the entire application, we store it 
				// in the local helper class.
				// The call to the load event will only be made the first time the meta data is found.
				bool isNew = false;

				lock (this.SyncRoot)
				{
					if (m_MetaDataToResolve.GetMetaData(style, metaData.Target) == null)
					{
						// This may not be the same instnace that IMetaData returned to the end-user, since it may have 
						// been cloned.
						m_MetaDataToResolve.SetMetaData(style, metaData);
						isNew = true;
					}
				}

				if (isNew)
				{
					MetaDataLoadHandler loadHandler = this.Events.GetHandler(MetaDataLoadKey) as MetaDataLoadHandler;
					if (loadHandler != null)
						loadHandler(this, new MetaDataLoadEventArgs(style, metaData));
				}
			}

			return metaData;
		}

		/// <summary>
		/// Gets the type of meta data associated to a certain style.
		/// </summary>
		/// <param name="style">The style for which the meta data type is requested.</param>
		/// <returns>The type of meta data used by the style.</returns>
		private static Type GetMetaDataType(ChartFX.WinForms.Gauge.Primitives.IStyle style)
		{
			if (style.GetType() == typeof(RadialBorderStyle))
				return typeof(MetaDataRadialBorder);
			else if (style.GetType() == typeof(RadialCapStyle))
				return typeof(MetaDataRadialCap);
			else if (style.GetType() == typeof(FillerStyle))
				return typeof(IMetaDataFiller);
			else if (style.GetType() == typeof(NeedleStyle))
				return typeof(MetaDataNeedle);
			else if (style.GetType() == typeof(DigitalCharacterStyle))
				return typeof(MetaDataDigitalCharacter);
			else if (style.GetType() == typeof(TickmarkStyle))
				return typeof(MetaDataTickmark);
			else if (style.GetType() == typeof(DecimalDotStyle))
				return typeof(MetaDataDecimalDot);
			else if (style.GetType() == typeof(MarkerStyle))
				return typeof(MetaDataMarker);
			else if (style.GetType() == typeof(LinearBorderStyle))
				return typeof(MetaDataLinearBorder);
			else if (style.GetType() == typeof(ThousandMarkerStyle))
				return typeof(MetaDataThousandMarker);
			else
				throw new NotSupportedException(String.Format("There is no meta data associated to the following type of style \"{0}\".", style.GetType()));
		}

		#region Radial Border

		/// <summary>
		/// Retrieves the meta data associated to a certain radial border style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataRadialBorder GetRadialBorderMetaData(RadialBorderStyle style)
		{
			return (MetaDataRadialBorder)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveRadialBorder));
		}

		private static void OnCustomResolveRadialBorder(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style =  e.Style;
			MetaDataRadialBorder metaData = new MetaDataRadialBorder(style.Name);
			metaData.SetYCenterFromImageWidth();

			switch((RadialBorderStyle.BorderStyleKind)style.NativeStyleValue)
			{
				case RadialBorderStyle.BorderStyleKind.CircularBorder012 :
				{
					metaData.MaxScaleRadius = 0.89f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder022 :
				{
					metaData.MaxScaleRadius = 0.79f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder032 :
				{
					metaData.MaxScaleRadius = 0.87f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder042 :
				{
					metaData.MaxScaleRadius = 0.82f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder052 :
				{
					metaData.MaxScaleRadius = 0.84f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder062 :
				{
					metaData.MaxScaleRadius = 0.85f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder072 :
				{
					metaData.MaxScaleRadius = 0.96f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder082 :
				{
					metaData.MaxScaleRadius = 0.98f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder092 :
				{
					metaData.MaxScaleRadius = 0.83f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder102 :
				{
					metaData.MaxScaleRadius = 0.92f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder112 :
				{
					metaData.MaxScaleRadius = 0.77f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder122 :
				{
					metaData.MaxScaleRadius = 0.84f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder132 :
				{
					metaData.MaxScaleRadius = 0.82f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder142 :
				{
					metaData.MaxScaleRadius = 0.98f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder152 :
				{
					metaData.MaxScaleRadius = 0.78f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder162 :
				{
					metaData.MaxScaleRadius = 0.98f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder172 :
				{
					metaData.MaxScaleRadius = 0.81f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder182 :
				{
					metaData.MaxScaleRadius = 0.91f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.CircularBorder192 :
				{
					metaData.MaxScaleRadius = 0.79f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.SemiCircularBorder012 :
				{
					metaData.MaxScaleRadius = 0.89f;
					metaData.AdjustSymetricalAllowableAngles(210);
					break;
				}
				case RadialBorderStyle.BorderStyleKind.SemiCircularBorder022 :
				{
					metaData.MaxScaleRadius = 0.98f;
					metaData.AdjustSymetricalAllowableAngles(210);
					break;
				}
				case RadialBorderStyle.BorderStyleKind.SemiCircularBorder032 :
				{
					metaData.MaxScaleRadius = 0.87f;
					metaData.AdjustSymetricalAllowableAngles(200);
					break;
				}
				case RadialBorderStyle.BorderStyleKind.SemiCircularBorder042 :
				{
					metaData.MaxScaleRadius = 0.98f;
					metaData.YCenter = 122;
					metaData.AdjustSymetricalAllowableAngles(210);
					break;
				}
				case RadialBorderStyle.BorderStyleKind.SemiCircularBorder052 :
				{
					metaData.MaxScaleRadius = 0.98f;
					metaData.AdjustSymetricalAllowableAngles(170);
					break;
				}
				case RadialBorderStyle.BorderStyleKind.SemiCircularBorder062 :
				{
					metaData.MaxScaleRadius = 0.87f;
					metaData.AdjustSymetricalAllowableAngles(170);
					break;
				}
				case RadialBorderStyle.BorderStyleKind.SemiCircularBorder072 :
				{
					metaData.MaxScaleRadius = 0.96f;
					metaData.AdjustSymetricalAllowableAngles(170);
					break;
				}
				case RadialBorderStyle.BorderStyleKind.RectangularBorder012 :
				{
					metaData.MaxScaleRadius = 0.99f;
					metaData.AdjustSymetricalAllowableAngles(190);
					break;
				}
				case RadialBorderStyle.BorderStyleKind.RectangularBorder022 :
				{
					metaData.MaxScaleRadius = 0.84f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.RectangularBorder032 :
				{
					metaData.MaxScaleRadius = 0.98f;
					break;
				}
				case RadialBorderStyle.BorderStyleKind.RectangularBorder042 :
				{
					metaData.MaxScaleRadius = 0.88f;
					metaData.AdjustSymetricalAllowableAngles(170);
					break;
				}
						
				default : throw new InvalidOperationException("MaxScaleRadius needs to be defined");
			}

			metaData.DefaultDesignTimeAnnotationLocation = new PointF(0, -.75f);

			e.MetaData = metaData;
		}

		#endregion

		#region Radial Cap

		private static void OnCustomResolveRadialCap(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style =  e.Style;
			MetaDataRadialCap metaData = new MetaDataRadialCap(style.Name);

			if (style.Name.IndexOf("RotatingCap") >= 0)
				metaData.RotateWithNeedle = true;
			else
				metaData.RotateWithNeedle = false;

			e.MetaData = metaData;
		}

		/// <summary>
		/// Retrieves the meta data associated to a certain radial cap style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataRadialCap GetRadialCapMetaData(RadialCapStyle style)
		{
			return (MetaDataRadialCap)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveRadialCap));
		}

		#endregion

		#region Filler

		/// <summary>
		/// Retrieves the meta data associated to a certain filler style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal IMetaDataFiller GetFillerMetaData(FillerStyle style)
		{
			return (IMetaDataFiller)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveFiller));
		}

		private static void OnCustomResolveFiller(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style =  e.Style;

			IMetaDataFiller metaData = null;

			FillerStyle.FillerKind nativeStyleValue = (FillerStyle.FillerKind)style.NativeStyleValue;

			if (style.Name.StartsWith("Repeater"))
			{
				string beforeStyleName;
				switch (nativeStyleValue)
				{
					case FillerStyle.FillerKind.Repeater092:
						beforeStyleName = "Repeater01";
						break;
					case FillerStyle.FillerKind.Repeater102:
						beforeStyleName = "Repeater02";
						break;
					default:
						beforeStyleName = style.Name;
						break;
				}

				MetaDataRepeater repeater = null;
				switch(nativeStyleValue)
				{
					case FillerStyle.FillerKind.Repeater012 :
					case FillerStyle.FillerKind.Repeater022 :
					{
						repeater = new MetaDataRepeater(beforeStyleName, Orientation.Vertical);
						repeater.GapInPercentOfWidth = 0.1f;
						break;
					}
					case FillerStyle.FillerKind.Repeater032 :
					case FillerStyle.FillerKind.Repeater042 :
					{
						repeater = new MetaDataRepeater(beforeStyleName, Orientation.Horizontal);
						repeater.GapInPercentOfWidth = 0.8f;
						break;
					}
					case FillerStyle.FillerKind.Repeater052 :
					case FillerStyle.FillerKind.Repeater062 :
					case FillerStyle.FillerKind.Repeater072 :
					case FillerStyle.FillerKind.Repeater082 :
					{
						repeater = new MetaDataRepeater(beforeStyleName, Orientation.Horizontal);
						break;
					}
					case FillerStyle.FillerKind.Repeater092 :
					case FillerStyle.FillerKind.Repeater102 :
					{
						repeater = new MetaDataRepeater(beforeStyleName, Orientation.Horizontal);
						repeater.GapInPercentOfWidth = 0.01f;
						break;
					}
				}

				metaData = repeater;
			}
			else
			{
				string fileNameDefaultPalette = style.Name + "-1";
				string fileNameBackground = style.Name + "-2";
				string fileNameWhiteOverALayer = style.Name + "-3";

				switch(nativeStyleValue)
				{
					case FillerStyle.FillerKind.Filler012 :
					case FillerStyle.FillerKind.Filler072 :
					case FillerStyle.FillerKind.Filler082 :
					case FillerStyle.FillerKind.Filler092 :
					case FillerStyle.FillerKind.Filler102 :
					case FillerStyle.FillerKind.Filler112 :
					case FillerStyle.FillerKind.Filler122 :
					{
						metaData = new MetaDataFiller(fileNameDefaultPalette, fileNameBackground, fileNameWhiteOverALayer, SymmetricProjectionUsage.None);
						break;
					}
					case FillerStyle.FillerKind.Filler062 :
					{
						metaData = new MetaDataFiller(null, fileNameBackground, null, SymmetricProjectionUsage.None);
						break;
					}
					default:
					{
						metaData = new MetaDataFiller(null, fileNameBackground, fileNameWhiteOverALayer, SymmetricProjectionUsage.UseRightToRenderLeft);
						break;
					}
				}

				MetaDataFiller filler = metaData as MetaDataFiller;

				switch(nativeStyleValue)
				{
					case FillerStyle.FillerKind.Filler072 :
					case FillerStyle.FillerKind.Filler082 :
					{
						filler.Left.Ratio = 1.293f;
						filler.Coverage = FillerCoverage.IncludeRight;
						break;
					}
					case FillerStyle.FillerKind.Filler092 :
					case FillerStyle.FillerKind.Filler102 :
					{
						filler.Left.Ratio = 1.665f;
						filler.Coverage = FillerCoverage.IncludeRight;
						break;
					}
					case FillerStyle.FillerKind.Filler112 :
					case FillerStyle.FillerKind.Filler122 :
					{
						filler.Left.Ratio = 2.5f;
						filler.Coverage = FillerCoverage.IncludeRight;
						break;
					}
				}
			}

			e.MetaData = metaData;
		}

		#endregion

		#region Marker

		/// <summary>
		/// Retrieves the meta data associated to a certain marker style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataMarker GetMarkerMetaData(MarkerStyle style)
		{
			return (MetaDataMarker)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveMarker));
		}

		private static void OnCustomResolveMarker(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style =  e.Style;
			MetaDataMarker metaData = new MetaDataMarker(style.Name);

			e.MetaData = metaData;
		}

		#endregion

		#region Needle

		/// <summary>
		/// Retrieves the meta data associated to a certain needle style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataNeedle GetNeedleMetaData(NeedleStyle style)
		{
			return (MetaDataNeedle)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveNeedle));
		}

		private static void OnCustomResolveNeedle(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style =  e.Style;
			MetaDataNeedle metaData = new MetaDataNeedle(style.Name);

			switch((NeedleStyle.NeedleKind)style.NativeStyleValue)
			{
				case NeedleStyle.NeedleKind.Needle012 : 
				{
					metaData.YCenter = 280;
					break;
				}
				case NeedleStyle.NeedleKind.Needle022 : 
				{
					metaData.YCenter = 226;
					break;
				}
				case NeedleStyle.NeedleKind.Needle032 : 
				{
					metaData.YCenter = 275;
					break;
				}
				case NeedleStyle.NeedleKind.Needle042 : 
				{
					metaData.YCenter = 275;
					break;
				}
				case NeedleStyle.NeedleKind.Needle052 : 
				{
					metaData.YCenter = 235;
					break;
				}
				case NeedleStyle.NeedleKind.Needle062 : 
				{
					metaData.YCenter = 217;
					break;
				}
				case NeedleStyle.NeedleKind.Needle072 : 
				{
					metaData.YCenter = 265;
					break;
				}
				case NeedleStyle.NeedleKind.Needle082 : 
				{
					metaData.YCenter = 265;
					break;
				}
				case NeedleStyle.NeedleKind.Needle092 : 
				{
					metaData.YCenter = 265;
					break;
				}
				case NeedleStyle.NeedleKind.Needle102 : 
				{
					metaData.YCenter = 280;
					break;
				}
				case NeedleStyle.NeedleKind.Needle112 : 
				{
					metaData.YCenter = 280;
					break;
				}
				case NeedleStyle.NeedleKind.Needle122 : 
				{
					metaData.YCenter = 280;
					break;
				}
				case NeedleStyle.NeedleKind.Needle132 : 
				{
					metaData.YCenter = 280;
					break;
				}
				case NeedleStyle.NeedleKind.Needle142 : 
				{
					metaData.YCenter = 265;
					break;
				}
				case NeedleStyle.NeedleKind.Needle152 : 
				{
					metaData.YCenter = 226;
					break;
				}
				case NeedleStyle.NeedleKind.Needle162 : 
				{
					metaData.YCenter = 245;
					break;
				}
				case NeedleStyle.NeedleKind.Needle172 : 
				{
					metaData.YCenter = 277;
					break;
				}
				case NeedleStyle.NeedleKind.Needle182 : 
				{
					metaData.YCenter = 232;
					break;
				}
				case NeedleStyle.NeedleKind.Needle192 : 
				{
					metaData.YCenter = 288;
					break;
				}
				case NeedleStyle.NeedleKind.Needle202 : 
				{
					metaData.YCenter = 288;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle012 : 
				{
					metaData.YCenter = 74;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle022 : 
				{
					metaData.YCenter = 73;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle032 : 
				{
					metaData.YCenter = 74;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle042 : 
				{
					metaData.YCenter = 63;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle052 : 
				{
					metaData.YCenter = 68;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle062 : 
				{
					metaData.YCenter = 68;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle072 : 
				{
					metaData.YCenter = 74;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle082 : 
				{
					metaData.YCenter = 74;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle092 : 
				{
					metaData.YCenter = 74;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle102 : 
				{
					metaData.YCenter = 74;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle112 : 
				{
					metaData.YCenter = 93;
					break;
				}
				case NeedleStyle.NeedleKind.ThickNeedle122 : 
				{
					metaData.YCenter = 74;
					break;
				}
					
				default : 
				{
					throw new ArgumentException("style");
				}
			}

			metaData.AddDefaultHitZones();

			e.MetaData = metaData;
		}

		#endregion

		#region Linear Border

		/// <summary>
		/// Retrieves the meta data associated to a certain linear border style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <param name="callingTarget">The type of gauge chart.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataLinearBorder GetLinearBorderMetaData(LinearBorderStyle style, StyleTargetTypes callingTarget)
		{
			return (MetaDataLinearBorder)this.ResolveMetaData(style, callingTarget, new CustomMetaDataResolveHandler(OnCustomResolveLinearBorder));
		}

		private static void OnCustomResolveLinearBorder(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style =  e.Style;

			MetaDataLinearBorder metaData = null;

			LinearBorderStyle.LinearBorderKey nativeStyleValue = (LinearBorderStyle.LinearBorderKey)style.NativeStyleValue;

			string suffix = string.Empty;
			StyleTargetTypes target = StyleTargetTypes.NotSpecified;

			if (nativeStyleValue == LinearBorderStyle.LinearBorderKey.LinearBorder122 || nativeStyleValue == LinearBorderStyle.LinearBorderKey.LinearBorder182)
			if (e.CallingTarget == StyleTargetTypes.VerticalGauge)
			{
				suffix = "V";
				target = StyleTargetTypes.VerticalGauge;
			}
			else
			{
				suffix = "H";
				target = StyleTargetTypes.HorizontalGauge | StyleTargetTypes.DigitalPanel;
			}

			string currentStyleName = String.Format("{0}{1}", style.Name, suffix);

			string fileNameDefaultPalette = currentStyleName + "-1";
			string fileNameBackground = currentStyleName + "-2";
			string fileNameWhiteOverALayer = currentStyleName + "-3";

			switch(nativeStyleValue)
			{
				case LinearBorderStyle.LinearBorderKey.LinearBorder022:
				case LinearBorderStyle.LinearBorderKey.LinearBorder102:
				{
					metaData = new MetaDataLinearBorder(fileNameDefaultPalette, fileNameBackground, null, SymmetricProjectionUsage.UseLeftToRenderRight);
					break;
				}
				default:
				{
					metaData = new MetaDataLinearBorder(fileNameDefaultPalette, fileNameBackground, fileNameWhiteOverALayer, SymmetricProjectionUsage.None);
					break;
				}
			}

			metaData.Target = target;

			switch(nativeStyleValue)
			{
				case LinearBorderStyle.LinearBorderKey.LinearBorder012:
				{
					metaData.UserClippingEdge = new SizeF(0.12f, 0.1f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder022:
				{
					metaData.UserClippingEdge = new SizeF(0.30f, 0.08f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder032:
				{
					metaData.UserClippingEdge = new SizeF(0.4f, 0.12f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder042:
				{
					metaData.UserClippingEdge = new SizeF(0.06f, 0.03f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder052:
				{
					metaData.UserClippingEdge = new SizeF(0.06f, 0.03f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder062:
				{
					metaData.UserClippingEdge = new SizeF(0.3f, 0.06f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder072:
				{
					metaData.UserClippingEdge = new SizeF(0.3f, 0.06f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder082:
				{
					metaData.UserClippingEdge = new SizeF(0.3f, 0.04f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder092:
				{
					metaData.UserClippingEdge = new SizeF(0.4f, 0.05f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder102:
				{
					metaData.UserClippingEdge = new SizeF(0.15f, 0.25f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder112:
				{
					metaData.UserClippingEdge = new SizeF(0.4f, 0.05f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder122:
				{
					metaData.UserClippingEdge = new SizeF(0.08f, 0.05f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder132:
				{
					metaData.UserClippingEdge = new SizeF(0.12f, 0.06f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder142:
				{
					metaData.UserClippingEdge = new SizeF(0.01f, 0.01f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder152:
				{
					metaData.UserClippingEdge = new SizeF(0.01f, 0.01f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder162:
				{
					metaData.UserClippingEdge = new SizeF(0.06f, 0.02f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder172:
				{
					metaData.UserClippingEdge = new SizeF(0.01f, 0.01f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.LinearBorder182:
				{
					metaData.UserClippingEdge = new SizeF(0.03f, 0.02f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.Thermometer012:
				{
					metaData.Left.Ratio = 1.2887f;
					metaData.MaxRatioBetweenThicknessAndLength = 0.3f;
					metaData.UserClippingEdge = new SizeF(0.4f, 0.05f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.Thermometer022:
				{
					metaData.Left.Ratio = 1.6736f;
					metaData.MaxRatioBetweenThicknessAndLength = 0.3f;
					metaData.UserClippingEdge = new SizeF(0.3f, 0.05f);
					break;
				}
				case LinearBorderStyle.LinearBorderKey.Thermometer032:
				{
					metaData.Left.Ratio = 2.53f;
					metaData.MaxRatioBetweenThicknessAndLength = 0.3f;
					metaData.UserClippingEdge = new SizeF(0.3f, 0.10f);
					break;
				}
					
				default : 
				{
					throw new InvalidOperationException("The metaData has not been defined for the style. Style: " + style.Name);
				}
			}

			metaData.DefaultDesignTimeAnnotationLocation = new PointF(.1f, .1f);

			e.MetaData = metaData;
		}

		#endregion

		#region Tickmark

		/// <summary>
		/// Retrieves the meta data associated to a certain tickmark style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataTickmark GetTickmarkMetaData(TickmarkStyle style)
		{
			return (MetaDataTickmark)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveTickmark));
		}

		private static void OnCustomResolveTickmark(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style =  e.Style;
			MetaDataTickmark metaData = new MetaDataTickmark(style.Name.Replace("_", "-"));

			e.MetaData = metaData;
		}

		#endregion

		#region DigitalCharacter

		/// <summary>
		/// Retrieves the meta data associated to a certain digital character style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataDigitalCharacter GetDigitalCharacterMetaData(DigitalCharacterStyle style)
		{
			return (MetaDataDigitalCharacter)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveDigitalCharacter));
		}

		private static void OnCustomResolveDigitalCharacter(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style =  e.Style;

			MetaDataDigitalCharacter metaData = null;

			DigitalCharacterStyle.DigitalCharacterId nativeStyleValue = (DigitalCharacterStyle.DigitalCharacterId)style.NativeStyleValue;

			if (style.Name.IndexOf("Segment") >= 0)
			{
				MetaDataSegmentCharacter segmentMetaData = new MetaDataSegmentCharacter(style.Name, style.Name.StartsWith("SevenSegments") ? DigitalMappingType.SevenSegments : DigitalMappingType.FourteenSegments);
				metaData = segmentMetaData;

				bool hasThousandMarker = false;
				bool isSquare = false;

				switch(nativeStyleValue)
				{
					case DigitalCharacterStyle.DigitalCharacterId.SevenSegments012 :
					case DigitalCharacterStyle.DigitalCharacterId.SevenSegments022 :
					case DigitalCharacterStyle.DigitalCharacterId.SevenSegments062 :
					case DigitalCharacterStyle.DigitalCharacterId.FourteenSegments012 :
					{
						hasThousandMarker = false;
						isSquare = false;
						break;
					}
					case DigitalCharacterStyle.DigitalCharacterId.SevenSegments042 :
					case DigitalCharacterStyle.DigitalCharacterId.FourteenSegments032 :
					case DigitalCharacterStyle.DigitalCharacterId.FourteenSegments052 :
					case DigitalCharacterStyle.DigitalCharacterId.FourteenSegments072 :
					{
						hasThousandMarker = false;
						isSquare = true;
						break;
					}
					case DigitalCharacterStyle.DigitalCharacterId.SevenSegments032 :
					case DigitalCharacterStyle.DigitalCharacterId.SevenSegments072 :
					case DigitalCharacterStyle.DigitalCharacterId.FourteenSegments022 :
					case DigitalCharacterStyle.DigitalCharacterId.FourteenSegments042 :
					{
						hasThousandMarker = true;
						isSquare = false;
						break;
					}
					case DigitalCharacterStyle.DigitalCharacterId.SevenSegments052 :
					case DigitalCharacterStyle.DigitalCharacterId.FourteenSegments062 :
					case DigitalCharacterStyle.DigitalCharacterId.FourteenSegments082 :
					{
						hasThousandMarker = true;
						isSquare = true;
						break;
					}

					default:
					{
						throw new InvalidOperationException("Need to define if the style is square and/or italic.");
					}
				}

				segmentMetaData.ThousandMarker = hasThousandMarker ? ThousandMarkerStyle.Italic : ThousandMarkerStyle.Normal;

				if (!hasThousandMarker && !isSquare)
					segmentMetaData.DecimalDot	     = DecimalDotStyle.Circle;
				else if (!hasThousandMarker && isSquare != false)
					segmentMetaData.DecimalDot		= DecimalDotStyle.Square;
				else if (hasThousandMarker && !isSquare)
					segmentMetaData.DecimalDot		= DecimalDotStyle.CircleItalic;
				else
					segmentMetaData.DecimalDot		= DecimalDotStyle.SquareItalic;
			}
			else
			{
				metaData = new MetaDataLedCharacter(style.Name);
				switch(nativeStyleValue)
				{
					case DigitalCharacterStyle.DigitalCharacterId.Led022 :
					case DigitalCharacterStyle.DigitalCharacterId.Led032 :
					case DigitalCharacterStyle.DigitalCharacterId.Led042 :
					case DigitalCharacterStyle.DigitalCharacterId.Led052 :
					{
						((MetaDataLedCharacter) metaData).Volume = 0.07f;
						break;
					}
				}
			}

			e.MetaData = metaData;
		}

		#endregion

		#region ThousandMarker

		/// <summary>
		/// Retrieves the meta data associated to a certain thousand marker style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataThousandMarker GetThousandMarkerMetaData(ThousandMarkerStyle style)
		{
			return (MetaDataThousandMarker)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveThousandMarker));
		}

		private static void OnCustomResolveThousandMarker(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style = e.Style;

			MetaDataThousandMarker metaData = null;

			switch((ThousandMarkerStyle.ThousandMarkerStyleKind)style.NativeStyleValue)
			{
				case ThousandMarkerStyle.ThousandMarkerStyleKind.Italic2:
				{
					metaData = new MetaDataThousandMarker("ThousandMarkerItalic");
					break;
				}
				case ThousandMarkerStyle.ThousandMarkerStyleKind.Normal2:
				{
					metaData = new MetaDataThousandMarker("ThousandMarkerNormal");
					break;
				}
				default:
				{
					throw new InvalidOperationException("ThousandMarker not defined.");
				}
			}

			e.MetaData = metaData;
		}

		#endregion

		#region DecimalDot

		/// <summary>
		/// Retrieves the meta data associated to a certain decimal dot style.
		/// </summary>
		/// <param name="style">The style for which the meta data is requested.</param>
		/// <returns>The resolved characteristics.</returns>
		internal MetaDataDecimalDot GetDecimalDotMetaData(DecimalDotStyle style)
		{
			return (MetaDataDecimalDot)this.ResolveMetaData(style, new CustomMetaDataResolveHandler(OnCustomResolveDecimalDot));
		}

		private static void OnCustomResolveDecimalDot(object sender, CustomMetaDataResolveEventArgs e)
		{
			ChartFX.WinForms.Gauge.Primitives.IStyle style = e.Style;

			MetaDataDecimalDot metaData = null;

			switch((DecimalDotStyle.DecimalDotStyleKind)style.NativeStyleValue)
			{
				case DecimalDotStyle.DecimalDotStyleKind.Circle2:
				{
					metaData = new MetaDataDecimalDot("Led03");
					break;
				}
				case DecimalDotStyle.DecimalDotStyleKind.Square2:
				{
					metaData = new MetaDataDecimalDot("Led02");
					break;
				}
				case DecimalDotStyle.DecimalDotStyleKind.CircleItalic2:
				{
					metaData = new MetaDataDecimalDot("DecimalDotCircleItalic");
					break;
				}
				case DecimalDotStyle.DecimalDotStyleKind.SquareItalic2:
				{
					metaData = new MetaDataDecimalDot("DecimalDotSquareItalic");
					break;
				}
				default:
				{
					throw new InvalidOperationException("DecimalDot not defined.");
				}
			}

			e.MetaData = metaData;
		}
		#endregion

		#endregion
		
		#region Palette Handling		

		/// <summary>
		/// Retrieves the palette associated to a certain gauge chart.
		/// </summary>
		/// <param name="palette">The palette in the form of a style types</param>
		/// <returns>The resolved palette.</returns>
		internal PaletteSet GetPalette(Palette palette)
		{
			// Checks if this particular palette has already been loaded.
			PaletteSet   cachedPalette = m_ToResolve.GetPalette(palette);

			if (cachedPalette == null)
			{
				// Calls events so that the gauge can retrieve its palette.
				if (palette.BuiltIn)
				{
					ColorPaletteReader colorReader = new ColorPaletteReader();
					PaletteColorTable paletteColors = (PaletteColorTable)colorReader.Load(new ResourceRequest(string.Format("{0}.gpal", palette.Name), ResourceKind.PaletteColors));

					MappingPaletteReader mappingReader = new MappingPaletteReader();
					PaletteMappingTable paletteMappings = (PaletteMappingTable)mappingReader.Load(new ResourceRequest(string.Format("{0}_Mapping.gpal", palette.Name), ResourceKind.PaletteMapping));

					cachedPalette = new PaletteSet(paletteColors, paletteMappings);
				}
				else if (this.Events.GetHandler(PaletteResolveKey) != null)
				{
					PaletteResolveEventArgs args = new PaletteResolveEventArgs(palette);
					PaletteResolveHandler handler = (PaletteResolveHandler)this.Events.GetHandler(PaletteResolveKey);
					handler(this, args);

					if (args.PaletteColors != null &&
						args.PaletteMappings != null)
						cachedPalette = new PaletteSet(args.PaletteColors, args.PaletteMappings);
				}

				if (cachedPalette == null)
					throw new InvalidOperationException(String.Format("The palette \"{0}\" was not resolved.", palette));

				bool isNew = false;

				lock (this.SyncRoot)
				{
					if (m_ToResolve.GetPalette(palette) == null)
					{
						m_ToResolve.SetPalette(palette, cachedPalette);
						isNew = true;
					}
				}

				if (isNew)
				{
					PaletteLoadHandler handler = this.Events.GetHandler(PaletteLoadKey) as PaletteLoadHandler;
					if (handler != null)
						handler(this, new PaletteLoadEventArgs(palette));
				}
			}

			return cachedPalette;
		}

		#endregion

		#region Digital Character Mapping Resolving

		/// <summary>
		/// Retrieves the digital mapping associated to a certain digital character type.
		/// </summary>
		/// <param name="digitalCharacterType">The type of digital character for which the mapping must be retrieved</param>
		/// <returns>The resolved digital mapping .</returns>
		internal DigitalMapping GetDigitalMapping(DigitalMappingType digitalCharacterType)
		{
			DigitalMapping digitalMapping = m_ToResolve.GetDigitalMapping(digitalCharacterType);

			if (digitalMapping == null)
			{
				DigitalMappingLoader mappingLoader = new DigitalMappingLoader();
				digitalMapping = (DigitalMapping)mappingLoader.Load(new ResourceRequest(string.Format("{0}.digitalmapping", Enum.GetName(digitalCharacterType.GetType(), digitalCharacterType)), ResourceKind.DigitalMapping));

				// Calls events so that the gauge chart can be given a chance to redefine its mapping.
				if (this.Events.GetHandler(DigitalMappingResolveKey) != null)
				{
					DigitalMappingResolveEventArgs args = new DigitalMappingResolveEventArgs(digitalMapping, digitalCharacterType);
					DigitalMappingResolveHandler handler = (DigitalMappingResolveHandler)this.Events.GetHandler(DigitalMappingResolveKey);
					handler(this, args);

					digitalMapping = (DigitalMapping)digitalMapping.Clone();
				}

				bool isNew = false;

				lock (this.SyncRoot)
				{
					if (m_ToResolve.GetDigitalMapping(digitalCharacterType) == null)
					{
						m_ToResolve.SetDigitalMapping(digitalCharacterType, digitalMapping);
						isNew = true;
					}
				}

				if (isNew)
				{
					EventHandler handler = this.Events.GetHandler(DigitalMappingLoadKey) as EventHandler;

					if (handler != null)
						handler(this, EventArgs.Empty);
				}
			}

			return digitalMapping;
		}

		#endregion

		#region Support for Customer resource

		/// <summary>
		/// Removes a vectorial image associated to a specified resource path.
		/// </summary>
		/// <param name="resourcePath">The path identifying the resource for which the image must be unloaded.</param>
		internal void RemoveVectorialImage(string resourcePath)
		{
			lock (this.SyncRoot)
			{
				if (this.HasVectorialImage(resourcePath))
					m_ToResolve.RemoveVectorialImage(resourcePath);
			}
		}

		/// <summary>
		/// Loads a vectorial image associated to a specified resource path from a memory stream.
		/// </summary>
		/// <param name="resourcePath">The path identifying the resource in the library.</param>
		/// <param name="imageData">The context of the file to load.</param>
		internal void StoreVectorialImage(string resourcePath, byte[] imageData)
		{
			lock (this.SyncRoot)
			{
				if (this.HasVectorialImage(resourcePath))
					m_ToResolve.RemoveVectorialImage(resourcePath);

				VectorialImage vectorialImageState = new VectorialImage();
				using (MemoryStream memoryStream = new MemoryStream(imageData))
				{
					using (StreamReader imageReader = new StreamReader(memoryStream))
					{
						vectorialImageState.LoadFromStream(imageReader);
					}
				}

				m_ToResolve.SetVectorialImage(resourcePath, vectorialImageState);
			}
		}

		/// <summary>
		/// Determines whether the image related to the speficied path was already load or not.
		/// </summary>
		/// <param name="resourcePath">The path identifying the resource in the library.</param>
		/// <returns>True if the image was already loaded, false otherwise.</returns>
		internal bool HasVectorialImage(string resourcePath)
		{
			return (m_ToResolve.GetVectorialImage(resourcePath) != null);
		}

		#endregion

		#region Vectorial Image Handling

		/// <summary>
		/// Retrieves the image associated to a certain resource path.
		/// </summary>
		/// <param name="resourcePath">The path of the resource containing the vectorial image.</param>
		/// <returns>The resolved image.</returns>
		internal VectorialImage GetVectorialImage(string resourcePath)
		{
			// Checks if this particular image has already been loaded.
			VectorialImage vectorialImageState = m_ToResolve.GetVectorialImage(resourcePath);

			if (vectorialImageState == null)
			{
				// Loads the image from the library's resources.
				ImageLoader imageLoader = new ImageLoader();
				vectorialImageState = (VectorialImage)imageLoader.Load(new ResourceRequest(resourcePath, ResourceKind.VectorialImage), true);

				// Calls events so that the gauge can retrieve its image.
				if (vectorialImageState == null && this.Events.GetHandler(VectorialImageResolveKey) != null)
				{
					VectorialImageResolveEventArgs args = new VectorialImageResolveEventArgs(resourcePath, imageLoader);
					VectorialImageResolveHandler handler = (VectorialImageResolveHandler)this.Events.GetHandler(VectorialImageResolveKey);
					handler(this, args);

					// The end-user can ask to return an image that is not in the resource.
					vectorialImageState = args.ImageState;
				}

				if (vectorialImageState == null)
					throw new InvalidOperationException(string.Format("The vectorial image \"{0}\" could not be loaded.",resourcePath));

				bool isNew = false;

				lock (this.SyncRoot)
				{
					if (m_ToResolve.GetVectorialImage(resourcePath) == null)
					{
						m_ToResolve.SetVectorialImage(resourcePath, vectorialImageState);
						isNew = true;
					}
				}

				if (isNew)
				{
					VectorialImageLoadHandler handler = this.Events.GetHandler(VectorialImageLoadKey) as VectorialImageLoadHandler;
					if (handler != null)
						handler(this, new VectorialImageLoadEventArgs(resourcePath));
				}
			}

			return vectorialImageState;
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Contains all the resources currently loaded by the gauge chart.
		/// </summary>
		private sealed class ResourceCache : IDisposable
		{
			#region Fields

			private Hashtable m_DigitalMapping;
			private Hashtable m_PalettesPerStyle;
			private Hashtable m_CustomStreams;

			#endregion

			#region Methods

			public ResourceCache()
			{
				m_DigitalMapping = new Hashtable();
				m_PalettesPerStyle = new Hashtable();

				// Custom vectorial images
				m_CustomStreams = new Hashtable();
			}

			public void Dispose()
			{
				this.ClearAll();
			}

			/// <summary>
			/// Removes every non-shared resource created by the helper.
			/// </summary>
			public void ClearAll()
			{
				foreach (DictionaryEntry entry in m_CustomStreams)
				{
					VectorialImage resource = (VectorialImage)entry.Value;
					resource.Dispose();
				}
				m_CustomStreams.Clear();

				m_PalettesPerStyle.Clear();
				m_DigitalMapping.Clear();
			}
			#endregion

			# region Palettes

			/// <summary>
			/// Defines the palette colors and the palette mapping associates for the specified style.
			/// </summary>
			/// <param name="style">The style.</param>
			/// <param name="palette">Palette used in conjunction with the style to build a resource.</param>
			public void SetPalette(Palette style, PaletteSet palette)
			{
				this.m_PalettesPerStyle[style] = palette;
			}

			/// <summary>
			/// Retrieves the palette related to the specified style.
			/// </summary>
			/// <param name="style">The style.</param>
			/// <returns>The palette.</returns>
			public PaletteSet GetPalette(Palette style)
			{
				return (PaletteSet)this.m_PalettesPerStyle[style];
			}

			#endregion

			#region Images

			/// <summary>
			/// Defines the image for the specified resource path.
			/// </summary>
			/// <param name="resourcePath">The resource path to the image.</param>
			/// <param name="imageState">The image stored for the resource path.</param>
			public void SetVectorialImage(string resourcePath, VectorialImage imageState)
			{
				this.m_CustomStreams[resourcePath] = imageState;
			}

			/// <summary>
			/// Removes the specified image/resourcePath pair.
			/// </summary>
			/// <param name="resourcePath">The resource path of the image to remove.</param>
			public void RemoveVectorialImage(string resourcePath)
			{
				VectorialImage resource = this.m_CustomStreams[resourcePath] as VectorialImage;
				if (resource != null)
				{
					resource.Dispose();
					this.m_CustomStreams.Remove(resourcePath);
				}
			}

			/// <summary>
			/// Retrieves the vectorial image associated to a certain resource path.
			/// </summary>
			/// <param name="resourcePath">The path of the resource containing the vectorial image.</param>
			/// <returns>The vectorial image.</returns>
			public VectorialImage GetVectorialImage(string resourcePath)
			{
				return (VectorialImage) this.m_CustomStreams[resourcePath];
			}

			#endregion

			#region Digital Mapping

			/// <summary>
			/// Defines the digital mapping for the specified digital character type
			/// </summary>
			/// <param name="digitalCharacterType">The digital character type used in conjunction to digital mapping to build a resource.</param>
			/// <param name="digitalMapping">The digital mapping.</param>
			public void SetDigitalMapping(DigitalMappingType digitalCharacterType, DigitalMapping digitalMapping)
			{
				this.m_DigitalMapping[digitalCharacterType] = digitalMapping;
			}

			/// <summary>
			/// Retrieves the digual mapping related to the specified digital character type.
			/// </summary>
			/// <param name="digitalCharacterType">The digital character type.</param>
			/// <returns>digital mapping.</returns>
			public DigitalMapping GetDigitalMapping(DigitalMappingType digitalCharacterType)
			{
				return (DigitalMapping)this.m_DigitalMapping[digitalCharacterType];
			}

			#endregion
		}

		/// <summary>
		/// Contains all the meta data currently loaded by the gauge chart.
		/// </summary>
		private sealed class MetaDataCache : IDisposable
		{
			private sealed class StyleTargetKey
			{
				#region Fields

				private readonly ChartFX.WinForms.Gauge.Primitives.IStyle					 m_Style;
				private readonly StyleTargetTypes m_Target;

				#endregion

				#region ctor

				public StyleTargetKey(ChartFX.WinForms.Gauge.Primitives.IStyle style, StyleTargetTypes target)
				{
					m_Style = style;
					m_Target = target;
				}

				#endregion

				#region Properties

				public ChartFX.WinForms.Gauge.Primitives.IStyle Style
				{
					get
					{
						return m_Style;
					}
				}

				public StyleTargetTypes Target
				{
					get
					{
						return m_Target;
					}
				}

				#endregion

				#region Methods

				public override int GetHashCode()
				{
					return ((Style.Name.GetHashCode() * 10) + Style.GetType().GetHashCode());
				}

				public override bool Equals(object obj)
				{
					// If to be equal, both the style's name and the  style's type type must be equals.
					// If the target is specified, then it must also match.
					if (obj == null)
						return false;

					if (!(obj is StyleTargetKey))
						return false;

					StyleTargetKey otherStyle = (StyleTargetKey)obj;

					if (this.Style.Equals(otherStyle.Style))
					{
						if (otherStyle.Target == this.Target)
							return true;

						if (otherStyle.Target == StyleTargetTypes.NotSpecified || this.Target == StyleTargetTypes.NotSpecified)
							return true;

						if ((otherStyle.Target & this.Target) != 0)
							return true;
					}

					return false;
				}

				public override string ToString()
				{
					return String.Format("Style: {0} (Target: {1})", this.Style, this.Target);
				}

				#endregion
			}

			#region Fields

			Hashtable m_MetaDataPerStyle;

			#endregion

			#region Methods

			public MetaDataCache()
			{
				m_MetaDataPerStyle = new Hashtable();
			}

			public void Dispose()
			{
				IMetaData iMetaData;
				foreach (DictionaryEntry entry in m_MetaDataPerStyle)
				{
					iMetaData = (IMetaData) entry.Value;
					iMetaData.Dispose();
				}
			}

			/// <summary>
			/// Removes every non-shared resource created by the helper.
			/// </summary>
			public void ClearAll()
			{
				this.Dispose();
				m_MetaDataPerStyle.Clear();
			}
			#endregion

			#region Display

			/// <summary>
			/// Defines the meta data for the specified style and its target.
			/// </summary>
			/// <param name="style">The style.</param>
			/// <param name="metaData">Metadata used in conjunction with the style to build a resource.</param>
			public void SetMetaData(ChartFX.WinForms.Gauge.Primitives.IStyle style, IMetaData metaData)
			{
				StyleTargetKey key = new StyleTargetKey(style, metaData.Target);
				this.m_MetaDataPerStyle[key] = metaData;
			}

			/// <summary>
			/// Retrieves the metadata related to the specified style and target.
			/// </summary>
			/// <param name="style">The style.</param>
			/// <param name="target">The target of the style.</param>
			public IMetaData GetMetaData(ChartFX.WinForms.Gauge.Primitives.IStyle style, StyleTargetTypes target)
			{
				return this.m_MetaDataPerStyle[new StyleTargetKey(style, target)] as IMetaData;
			}
			#endregion
		}

		#endregion
	}
}
