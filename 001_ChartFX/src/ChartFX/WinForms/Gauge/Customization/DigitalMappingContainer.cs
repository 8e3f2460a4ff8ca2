using System.Collections;
using System;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.Customization
{
	/// <summary>
	/// Represents a containers for <b>DigitalMapping</b> object.
	/// </summary>
	public sealed class DigitalMapping : ICloneable
	{
		private readonly Hashtable m_map;
      private readonly int       m_dlength;

      internal DigitalMapping ( DigitalMapping source )
         : this( source.m_map, source.DefinitionLength )
      { }

      internal DigitalMapping ( Hashtable map, int length )
      {
         m_dlength = length;
         m_map = (Hashtable) map.Clone();
      }

      /// <summary>
      /// Clones the object.
      /// </summary>
      public object Clone()
      {
         return new DigitalMapping ( this );
      }

      /// <summary>
      /// Clears the mapping.
      /// </summary>
      public void Clear ()
      {
         m_map.Clear();
      }

      public bool[] this[ char c ]
      {
         get
         {
            object maskDefn = m_map [ c ];
            if ( maskDefn is bool[] )
            {
               bool[] mask2Array = (bool[])maskDefn;
               if ( mask2Array.Length != m_dlength )
                  throw new ArgumentException( "The size of the definition is invalid. The mapping may be corrupted" );
               return (bool[]) mask2Array.Clone ();
            }
            return null;
         }
         set
         {
            if ( value == null )
               m_map.Remove ( c );
            else 
            {
               if ( value.Length != DefinitionLength )
                  throw new ArgumentException ( string.Format ( "The definition should be of size: \"{0}\".", DefinitionLength) );
               m_map [ c ] = value.Clone ();
            }
         }
      }

      /// <summary>
      /// Gets a count of the items contained in the collection.
      /// </summary>
      public int Count
      {
         get
         {
            return m_map.Count;
         }
      }

      /// <summary>
      /// Gets the length of one definition.
      /// </summary>
      public int DefinitionLength
      {
         get
         {
            return m_dlength;
         }
      }
	}

	/// <summary>
	/// Represents a base for the left/right extremity and central image.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class MetaDataCompositeExtremity : IDisposable
	{
      static public MetaDataCompositeExtremity EmptyExtremity = new MetaDataCompositeExtremity(null, ExtremityProjection.Regular);

      private readonly ResourceKey          m_image;
      private readonly ExtremityProjection    m_projection;

      private float m_ratio = 1f; // between the central image and left/right

      internal MetaDataCompositeExtremity ( ResourceKey location )
         : this ( location, ExtremityProjection.Regular )
      { }

      internal MetaDataCompositeExtremity ( ResourceKey location, ExtremityProjection projection )
      {
         m_image = location;
         m_projection = projection;
      }

      internal MetaDataCompositeExtremity ( MetaDataCompositeExtremity source )
      {
         if ( source.Image != null )
            m_image = new ResourceKey ( source.Image );
         m_projection = source.Projection;
         m_ratio = source.Ratio;
      }

      public bool IsEmpty
      {
         get
         {
            return m_image == null;
         }
      }

      public void Dispose()
      {
         if ( m_image != null )
            m_image.Dispose();
      }

      /// <summary>
      /// This is a debugging aid.  No text is guaranteed.
      /// </summary>
      /// <returns>The result of this function is a string representation of the object.</returns>
      public override string ToString()
      {
         return string.Format ( "{0} ({1})", GetType().Name, IsEmpty ? "Empty" : Image.GetImageDataState() );
      }

		#region properties
		/// <summary>
      /// Gets or sets ratio between the central image and left/right
      /// Default value is 1.0
		/// </summary>
		public float Ratio
		{
         get
         {
            return m_ratio;
         }
         set
         {
            m_ratio = value;
         }
		}

		#endregion

		#region Internal functions

      /// <summary>
      /// Gets the projection applied to the image of this extremity.
      /// </summary>
      internal ExtremityProjection Projection
      {
         get { return m_projection; }
      }

      /// <summary>
      /// Gets the <see cref="ResourceKey"/> associated with this extremity.
      /// </summary>
      internal ResourceKey Image
      {
         get { return m_image; }
      }

      internal void LoadImage()
      {
         if ( m_image != null )
            m_image.LoadFromFile();
      }

      #endregion 
	}

	/// <summary>
	/// Represents a needle meta-data.
	/// </summary>
	public sealed class MetaDataNeedle : CenteredMetaDataNonComposite
	{ 
		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataNeedle"/> class.
		/// </summary>
		/// <param name="location">The location o the image used for the needle.</param>
		public MetaDataNeedle ( string location ) 
			: base ( location, Orientation.Vertical )
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataNeedle"/> class.
		/// </summary>
		/// <param name="needle">The <see cref="MetaDataNeedle"/> the create a deep copy from.</param>
		public MetaDataNeedle ( MetaDataNeedle needle )
			: base ( needle )
		{ 

		}

		/// <summary>
		/// Gets a deep copy of this object.
		/// </summary>
		public override object Clone()
		{
			return new MetaDataNeedle ( this );
		}


      /// <summary>
      /// Adds the hit zones associated to the indicators sub hit.
      /// </summary>
      public void AddDefaultHitZones()
		{
         Image.AllocateHitZones();

			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddRectangle ( new System.Drawing.RectangleF ( new System.Drawing.PointF( 0, -1), new System.Drawing.SizeF ( 2, 2 )));
			AddHitZone (IndicatorSubHitTests.IndicatorDraggableTop, path );

			System.Drawing.Drawing2D.GraphicsPath bottompath = new System.Drawing.Drawing2D.GraphicsPath();
			bottompath.AddRectangle ( new System.Drawing.RectangleF ( new System.Drawing.PointF( -2, -1), new System.Drawing.SizeF ( 2, 2 )));
			AddHitZone (IndicatorSubHitTests.IndicatorDraggableBottom, bottompath);
		}

		/// <summary>
		/// Add a hit zone.
		/// For internal use only.
		/// </summary>
		public void AddHitZone ( IndicatorSubHitTests type, System.Drawing.Drawing2D.GraphicsPath path )
		{
			Image.AddHitZone ( new IndicatorHitZone ( type, path ) );
		}
	}

	/// <summary>
	/// Represents a marker meta-data.
	/// </summary>
	public sealed class MetaDataMarker : CenteredMetaDataNonComposite
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataMarker"/> class.
		/// </summary>
		/// <param name="location">The location o the image used for the marker.</param>
		public MetaDataMarker ( string location ) 
			: base ( location, Orientation.Vertical )
		{ }


		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataMarker"/> class.
		/// </summary>
		/// <param name="marker">The <see cref="MetaDataMarker"/> the create a deep copy from.</param>
		public MetaDataMarker ( MetaDataMarker marker )
			: base ( marker )
		{ }


		/// <summary>
		/// Gets a deep copy of this object.
		/// </summary>
		public override object Clone()
		{
			return new MetaDataMarker ( this );
		}

	}

	/// <summary>
	/// Represents a cap meta-data.
	/// </summary>
	public sealed class MetaDataRadialCap : CenteredMetaDataNonComposite
	{
      private bool m_rotateWithNeedle = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataRadialCap"/> class.
		/// </summary>
		/// <param name="location">The location o the image used for the cap.</param>
		public MetaDataRadialCap ( string location ) 
			: base ( location, Orientation.Vertical )
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataRadialCap"/> class.
		/// </summary>
		/// <param name="cap">The <see cref="MetaDataRadialCap"/> the create a deep copy from.</param>
		public MetaDataRadialCap ( MetaDataRadialCap cap )
         : base (cap)
		{
         m_rotateWithNeedle = cap.RotateWithNeedle;
      }

		/// <summary>
		/// Gets a deep copy of this object.
		/// </summary>
		public override object Clone()
		{
			return new MetaDataRadialCap ( this );
		}

      public bool RotateWithNeedle
      {
         get
         {
            return m_rotateWithNeedle;
         }
         set
         {
            m_rotateWithNeedle = value;
         }
      }
	}

	/// <summary>
	/// Represents a repeater meta-data.
	/// </summary>
	public sealed class MetaDataRepeater : MetaDataNonComposite, IMetaDataFiller
	{
      private float m_gapInPercent;

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataRepeater"/> class.
		/// </summary>
		/// <param name="location">The location o the image used for the repeater.</param>
      /// <param name="orientation">The orientation of the repeater.</param>
		public MetaDataRepeater ( string location, Orientation orientation ) 
			: base ( location, orientation )
      {
         m_gapInPercent = 0.1f;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MetaDataRepeater"/> class.
      /// </summary>
      /// <param name="repeater">The <see cref="MetaDataRepeater"/> the create a deep copy from.</param>
      public MetaDataRepeater ( MetaDataRepeater repeater )
         : base ( repeater )
      {
         m_gapInPercent = repeater.GapInPercentOfWidth;
      }

		/// <summary>
		/// Gets a deep copy of this object.
		/// </summary>
		public override object Clone()
		{
			return new MetaDataRepeater ( this );
		}

      bool IMetaDataFiller.Repeater
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// The gap between each repeation in percent of the width of the repeat (from 0.0 to 1.0). 
      /// </summary>
      public float GapInPercentOfWidth
      {
         get { return m_gapInPercent; }
         set 
         {
            if ( value < 0 ) throw new ArgumentException ("The gap should be greater or equal to zero.");
            m_gapInPercent = value;
         }
      }

	}

	/// <summary>
	/// Represents a Filler meta-data.
	/// </summary>
	public sealed class MetaDataFiller : MetaDataComposite, IMetaDataFiller
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataFiller"/> class.
		/// </summary>
		/// <param name="leftLocation">The location o the left side image.</param>
		/// <param name="centerLocation">The location o the center image.</param>
		/// <param name="rightLocation">The location o the right side image.</param>
      /// <param name="projection">Defines whether assymetrical borders must be used to make a symmetrical ones.</param>
      public MetaDataFiller ( string leftLocation, string centerLocation, string rightLocation, SymmetricProjectionUsage projection )
         : base ( leftLocation, centerLocation, rightLocation, projection )
      { }

      /// <summary>
      /// Initializes a new instance of the <see cref="MetaDataFiller"/> class.
      /// </summary>
      /// <param name="leftLocation">The location o the left side image.</param>
      /// <param name="centerLocation">The location o the center image.</param>
      /// <param name="rightLocation">The location o the right side image.</param>
      public MetaDataFiller ( string leftLocation, string centerLocation, string rightLocation )
         : this ( leftLocation, centerLocation, rightLocation, SymmetricProjectionUsage.None )
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataFiller"/> class.
		/// </summary>
		/// <param name="filler">The <see cref="MetaDataFiller"/> the create a deep copy from.</param>
		public MetaDataFiller ( MetaDataFiller filler )
         : base ( filler )
		{ 
         this.Coverage = filler.Coverage;
      }

		/// <summary>
		/// Gets a deep copy of this object.
		/// </summary>
		public override object Clone()
		{
			return new MetaDataFiller ( this );
		}

      bool IMetaDataFiller.Repeater
      {
         get
         {
            return false;
         }
      }
    
      public FillerCoverage Coverage
      {
         get { return m_filling; }
         set { m_filling = value; }
      }
      private FillerCoverage m_filling = FillerCoverage.IncludeAll;

   }
}
