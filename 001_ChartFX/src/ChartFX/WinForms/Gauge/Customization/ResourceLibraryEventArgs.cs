using System.IO;
using System;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.Customization
{
	/// <summary>
	/// The event arguments associated to the <see cref="ResourceLibrary.OnPaletteLoading"/>.
	/// </summary>
	public sealed class PaletteLoadEventArgs : EventArgs
	{
      private readonly Palette m_palette;

      internal PaletteLoadEventArgs ( Palette palette )
      {
         m_palette = palette;
      }

      public Palette Palette
      {
         get
         {
            return m_palette;
         }
      }
	}

	/// <summary>
	/// The event arguments associated to the <see cref="ResourceLibrary.OnPaletteResolve"/>.
	/// </summary>
	public sealed class PaletteResolveEventArgs : EventArgs
	{
      private readonly Palette m_palette;
      private PaletteColorTable m_colors;
      private PaletteMappingTable  m_mappings;


      internal PaletteResolveEventArgs( Palette palette )
      {
         m_palette = palette;
      }


      internal PaletteMappingTable PaletteMappings
      {
         get
         {
            return m_mappings; 
         }
      }

		internal PaletteColorTable PaletteColors
		{
			get
			{
				return m_colors;
			}
		}


      /// <summary>
      /// Loads the palette from streams in the text format of the library's palette files (a colour table and its mapping).
      /// </summary>
      /// <param name="colorStream">The stream containing the color definition.</param>
      /// <param name="mappingStream">The stream containing the mapping definition.</param>
		public void LoadPaletteFromStream( Stream colorStream, Stream mappingStream )
      {
			ColorPaletteReader colorReader = new ColorPaletteReader();
			m_colors = (PaletteColorTable) colorReader.Read( new StreamSource( colorStream, ResourceKind.Palette ) );

			MappingPaletteReader mappingReader = new MappingPaletteReader();
			m_mappings = (PaletteMappingTable) mappingReader.Read( new StreamSource( mappingStream, ResourceKind.PaletteMapping ) );
		}

      /// <summary>
      /// Gets the requested palette.
      /// </summary>
      public Palette Palette
      {
         get
         {
            return m_palette;
         }
      }

	}

	/// <summary>
	/// The event arguments associated to the <see cref="ResourceLibrary.OnDigitalMappingResolve"/>.
	/// </summary>
	public sealed class DigitalMappingResolveEventArgs : EventArgs
	{
      private readonly DigitalMappingType m_type;
      private DigitalMapping m_mapping;

      internal DigitalMappingResolveEventArgs ( DigitalMapping mapping, DigitalMappingType type )
      {
         m_type = type;
         m_mapping = mapping;
      }


		/// <summary>
		/// Gets the <see cref="DigitalMapping"/>.
		/// </summary>
		public DigitalMapping DigitalMapping
		{
			get
			{
            return m_mapping;
			}
		}

      /// <summary>
      /// Gets the requested mapping type.
      /// </summary>
      public DigitalMappingType Type
      {
         get
         {
            return m_type;
         }
      }
	}

	/// <summary>
	/// The event arguments associated to the <see cref="ResourceLibrary.OnVectorialImageLoad"/>.
	/// </summary>
	public sealed class VectorialImageLoadEventArgs : EventArgs
	{
      private readonly string m_name;

      internal VectorialImageLoadEventArgs ( string name )
      {
         m_name = name;
      }

      public string Name
      {
         get
         {
            return m_name;
         }
      }
	}

	/// <summary>
	/// The event arguments used to resolve a vectorial image.
	/// </summary>
	public sealed class VectorialImageResolveEventArgs : EventArgs
	{
      private readonly string m_name;
      private readonly ImageLoader m_imageLoader;
      private VectorialImage m_imageState;


      internal VectorialImageResolveEventArgs ( string name, ImageLoader imageLoader )
      {
         m_name =  name;
         m_imageLoader = imageLoader;
         m_imageState = null;
      }


      /// <summary>
      /// Loads the image from its binary content.
      /// </summary>
      public void LoadImage ( byte[] imageBinaryContent )
      {
         if ( imageBinaryContent == null )
            throw new ArgumentNullException("imageBinaryContent");
         using ( MemoryStream stream = new MemoryStream (imageBinaryContent) )
         {
            LoadImage (stream);
         }
      }


      /// <summary>
      /// Loads the image from a stream.
      /// </summary>
      public void LoadImage ( Stream imageStream )
      {
         if ( m_imageState != null )
            m_imageState.Dispose();

         m_imageState = (VectorialImage) m_imageLoader.Read ( new StreamSource( imageStream, ResourceKind.Image ) );
      }

      internal VectorialImage ImageState
      {
         get
         {
            return m_imageState;
         }
      }

      /// <summary>
      /// Gets the requested vectorial image.
      /// </summary>
      public string Name
      {
         get
         {
            return m_name;
         }
      }
	}

	/// <summary>
	/// The event arguments associated to the <see cref="ResourceLibrary.OnMetaDataLoad"/>.
	/// </summary>
	public sealed class MetaDataLoadEventArgs : EventArgs
	{
      private readonly IStyle m_style;
      private IMetaData m_resolvedMetaData;

      internal MetaDataLoadEventArgs( IStyle style, IMetaData metaData )
      {
         m_style = style;
         m_resolvedMetaData = metaData;
      }


      /// <summary>
      /// Gets a deep copy of the requested meta-data.
      /// </summary>
      public IMetaData ClonedMetaData
      {
         get
         {
            return (IMetaData)m_resolvedMetaData.Clone();
         }
      }

		/// <summary>
		/// Gets the style to which this resolution is applied.
		/// </summary>
		public IStyle Style
		{
			get
			{
				return m_style;
			}
		}
	}

	public abstract class MetaDataResolveEventArgs : EventArgs
	{
      private readonly IStyle m_style;
      private readonly StyleTargetTypes m_callingTarget;

      internal MetaDataResolveEventArgs( IStyle style, StyleTargetTypes callingTarget )
      {
         m_style = style;
         m_callingTarget = callingTarget;
      }

		/// <summary>
		/// Gets the style to which this resolution is applied.
		/// </summary>
		public IStyle Style
		{
			get
			{
				return m_style;
			}
		}

      /// <summary>
      /// Gets the target type that was trying to find the built-in meta data.
      /// </summary>
      public StyleTargetTypes CallingTarget
      {
         get
         {
            return m_callingTarget;
         }
      }

   }


	/// <summary>
	/// The event arguments associated to the <see cref="ResourceLibrary.OnBuiltInMetaDataResolve"/>.
	/// </summary>
	public sealed class BuiltInMetaDataResolveEventArgs : MetaDataResolveEventArgs
	{
      private readonly IMetaData m_metaData;

      internal BuiltInMetaDataResolveEventArgs( IStyle style, StyleTargetTypes callingTarget, IMetaData metaData )
         : base ( style, callingTarget)
      {
         m_metaData = metaData;
      }

      public IMetaData MetaData
      {
         get
         {
            return m_metaData;
         }
      }
	}

	/// <summary>
	/// The event arguments associated to the <see cref="ResourceLibrary.OnCustomMetaDataResolve"/>.
	/// </summary>
	public sealed class CustomMetaDataResolveEventArgs : MetaDataResolveEventArgs
	{
      private readonly Type m_metaDataType;
      private IMetaData m_metaData;

      internal CustomMetaDataResolveEventArgs( IStyle style, StyleTargetTypes callingTarget, Type metaDataType )
         : base ( style, callingTarget)
      {
         m_metaDataType = metaDataType;
      }

      /// <summary>
      /// Gets the type the custom meta-data must be assignable to.
      /// </summary>
      public Type MetaDataType
      {
         get
         {
            return m_metaDataType;
         }
      }

      /// <summary>
      /// Gets or sets the custom meta-data.
      /// </summary>
      public IMetaData MetaData
      {
         get
         {
            return m_metaData;
         }
         set
         {
            if ( value == null )
               throw new ArgumentNullException ();
            if ( MetaDataType != null && ! MetaDataType.IsAssignableFrom ( value.GetType() ) )
               throw new ArgumentException ( string.Format ( "The type of the meta data does not match \"{0}\".", MetaDataType ) );
            m_metaData = (IMetaData)value.Clone();
         }
      }

   }
}
