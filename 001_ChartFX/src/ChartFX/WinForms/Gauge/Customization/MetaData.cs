using System;
using System.ComponentModel;
using System.Drawing;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.Customization
{
	/// <summary>
	/// Provides a base for <see cref="MetaData"/> class.
   /// <seealso cref="IMetaData"/>
	/// </summary>
	public abstract class MetaData : IMetaData
	{
		private StyleTargetTypes m_target;

		#region Abstract methods

		/// <summary>
		/// Loads the image.
		/// </summary>
		public abstract void Load ();

		/// <summary>
		/// Creates a deep copy of the object.
		/// </summary>
		/// <returns>
		/// A deep copy of the object.
		/// </returns>
		public abstract object Clone();

		/// <summary>
		/// Releases all the resources associated to the image.
		/// </summary>
		public abstract void Dispose();

		#endregion

		internal MetaData ()
		{
         m_target = StyleTargetTypes.NotSpecified;
		}

      internal MetaData ( MetaData metaData )
      {
         this.Target = metaData.Target;
      }

		#region Utilities
		/// <summary>
		/// Gets or sets the Target.
		/// </summary>
		public StyleTargetTypes Target
		{
			get
			{
				return m_target;
			}
			set
			{
				m_target = value;
			}
		}

		#endregion

	}

	/// <summary>
	/// Provides a base for <see cref="MetaDataNonComposite"/> class.
	/// </summary>
	public abstract class MetaDataNonComposite : MetaData
	{
		private ResourceKey m_data;

		internal MetaDataNonComposite ( string location, Orientation orientation )
			: this ( location, orientation, false )
		{ }

		internal MetaDataNonComposite ( string location, Orientation orientation, bool hasEdges )
		{
			m_data = new ResourceKey ( location, orientation, hasEdges );
		}

		internal MetaDataNonComposite ( MetaDataNonComposite data )
         : base (data)
		{
         m_data = new ResourceKey ( data.Image );
		}

		public override void Dispose()
		{
			m_data.Dispose();
		}

		#region Internal
		
      /// <summary>
      /// Gets the image associated to the metaData.
      /// </summary>
      internal ResourceKey Image
      {
         get
         {
            return m_data;
         }
      }

		#endregion

		#region Abstract methods impl


		/// <summary>
		/// Loads the image.
		/// </summary>
		public override void Load()
		{
			Image.LoadFromFile();
		}


		#endregion
	}

	/// <summary>
	/// Provides a base for <see cref="CenteredMetaDataNonComposite"/>
   /// </summary>
	public abstract class CenteredMetaDataNonComposite : MetaDataNonComposite
	{
		internal CenteredMetaDataNonComposite ( string location, Orientation orientation, bool hasEdges )
			: base ( location, orientation, hasEdges )
		{ }

		internal CenteredMetaDataNonComposite ( string location, Orientation orientation )
			: base ( location, orientation )
		{ }

      internal CenteredMetaDataNonComposite ( CenteredMetaDataNonComposite centeredMetaData )
         : base (centeredMetaData)
      { }

		/// <summary>
		/// Center of the image.  
		/// </summary>
		public PointF Center
		{
			get
			{
				return Image.GetCenterOfRotation();
			}
			set
			{
				Image.SetCenterOfRotation( value );
			}
		}

		/// <summary>
		/// Gets or sets The y-center.
		/// </summary>
		public float YCenter
		{
			get	{ return Center.Y; }
			set 
			{
				Center = new PointF ( Center.X, value );
			}

		}

	}

	/// <summary>
	/// Represents a radial border meta-data.
	/// </summary>

	public class MetaDataRadialBorder : CenteredMetaDataNonComposite, IMetaDataBorder
	{
		private PointF m_designTimeAnnotationLocation;
		private float m_allowableStartAngle = 360f;
		private float m_allowableSweepAngle = 0f;
		private float m_maxScaleRadius = 0.7f;
      private bool m_ignoreAllowableStartAndSweepAngle = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataRadialBorder"/> class.
		/// </summary>
		/// <param name="location">The location of the image used for the border.</param>
		public MetaDataRadialBorder ( string location ) 
			: base ( location, Orientation.Horizontal, true )
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataRadialBorder"/> class.
		/// </summary>
		/// <param name="border">The <see cref="MetaDataRadialBorder"/> the create a deep copy from.</param>
		public MetaDataRadialBorder ( MetaDataRadialBorder border )
			: base ( border )
		{
         this.AllowableStartAngle = border.AllowableStartAngle;
         this.AllowableSweepAngle = border.AllowableSweepAngle;
         this.MaxScaleRadius = border.MaxScaleRadius;
         this.IgnoreAllowableStartAndSweepAngle = border.IgnoreAllowableStartAndSweepAngle;
         this.DefaultDesignTimeAnnotationLocation = border.DefaultDesignTimeAnnotationLocation;
      }

		/// <summary>
		/// Gets a deep copy of this object.
		/// </summary>
		public override object Clone()
		{
			return new MetaDataRadialBorder ( this );
		}

		#region IMetaDataBorder implementation

      /// <summary>
      /// Gets or sets the default owner draw position.
      /// </summary>
      [TypeConverter ( typeof ( PointFConverter ) )]
      [EditorBrowsable ( EditorBrowsableState.Never )]
      public PointF DefaultDesignTimeAnnotationLocation
      {
         get
         {
            return m_designTimeAnnotationLocation;
         }
         set
         {
            m_designTimeAnnotationLocation = value;
         }
      }

      /// <summary>
      /// Gets or sets a flag indicating whether the <see cref="IMetaDataBorder.AllowableStartAngle"/> property 
      /// and <see cref="IMetaDataBorder.AllowableSweepAngle"/> property must be ignored. In the case when your reference
      /// border - or template that represents the border - have angle not starting
      /// at the beginning of the buffer, or covering only a selected part you might want to prevent an angular mismatch
      /// between the angle range reserved to the border and the angle covered by your picture. When the flag is true then
      /// there is no mismatch, otherwise there is. When viewing an image it is a mismatch since you cannot include a unique image centered
      /// in the gauge and being not centered. Note that work also when the border has only a sweep angle (with 360 degree
      /// as allowable angle) and not start angle. By default the value is true. See also the <see cref="AllowableStartAngle"/>
      /// and <see cref="AllowableSweepAngle"/> properties 
      /// </summary>
      public bool IgnoreAllowableStartAndSweepAngle
      {
         get
         {
            return m_ignoreAllowableStartAndSweepAngle;
         }
         set
         {
            m_ignoreAllowableStartAndSweepAngle = value;
         }
      }
		
      /// <summary>
		/// Gets or sets the allowable start angle, between 0 and 360 degrees.
		/// </summary>
		public float AllowableStartAngle
		{
			get
			{
				return m_allowableStartAngle;
			}
			set
			{
				if ( value < 0f || value > 360f )
					throw new System.ArgumentException(); 
				m_allowableStartAngle = value;
            this.IgnoreAllowableStartAndSweepAngle = false;
			}
		}

		public float AllowableSweepAngle
		{
			get
			{
				return m_allowableSweepAngle;
			}
			set
			{
				if ( value > 0f || value < -360f )
					throw new System.ArgumentException(); 
				m_allowableSweepAngle = value;
            this.IgnoreAllowableStartAndSweepAngle = false;
			}
		}

		/// <summary>
		/// Sets an allowable angle valid for a symetrical angles.
		/// </summary>
		public void AdjustSymetricalAllowableAngles ( float allowableStartAngle )
		{
			this.AllowableStartAngle = allowableStartAngle;

			// The end mirrors the start about the vertical axis (170 gives 10), and the sweep runs clockwise from the start to it.
			float allowableEndAngle = AngleMath.GetReflectedAngle ( allowableStartAngle, AngleLimits.Clockwise );
			this.AllowableSweepAngle = -360f + AngleMath.NormalizeAngle ( allowableEndAngle - allowableStartAngle );
		}

		public float MaxScaleRadius
		{
			get
			{
				return m_maxScaleRadius;
			}
			set
			{
				m_maxScaleRadius = value;
			}
		}
      #endregion

		internal void SetYCenterFromImageWidth ()
		{
			YCenter = Image.GetFirstBand().Width / 2f;
		}
	}

	/// <summary>
	/// Provides a base for <see cref="MetaDataComposite"/> class.
	/// </summary>
	public abstract class MetaDataComposite : MetaData
	{
      private MetaDataCompositeExtremity m_left;
      private ResourceKey m_center;
      private MetaDataCompositeExtremity m_right;


      internal MetaDataComposite ( MetaDataComposite data )
         : base(data)
		{
         m_left = new MetaDataCompositeExtremity( data.Left );
         m_right = new MetaDataCompositeExtremity( data.Right );
         m_center = new ResourceKey( data.Center );
		}


		internal MetaDataComposite ( string leftLocation, string centerLocation, string rightLocation, SymmetricProjectionUsage projection )
		{
         ResourceKey leftImage = leftLocation == null ? null :new ResourceKey ( leftLocation );
         ResourceKey rightImage = rightLocation == null ? null: new ResourceKey ( rightLocation );

         if ( projection == SymmetricProjectionUsage.UseRightToRenderLeft )
         {
            m_left = new MetaDataCompositeExtremity( rightImage, ExtremityProjection.Symmetry );
            m_right = new MetaDataCompositeExtremity( rightImage, ExtremityProjection.Regular );
         }
         else if ( projection == SymmetricProjectionUsage.UseLeftToRenderRight )
         {
            m_left = new MetaDataCompositeExtremity( leftImage, ExtremityProjection.Regular );
            m_right = new MetaDataCompositeExtremity( leftImage, ExtremityProjection.Symmetry );
         }
         else
         {
            m_left = leftImage == null ? MetaDataCompositeExtremity.EmptyExtremity : new MetaDataCompositeExtremity( leftImage );
            m_right = rightImage == null ? MetaDataCompositeExtremity.EmptyExtremity : new MetaDataCompositeExtremity( rightImage );
         }
         m_center = new ResourceKey ( centerLocation );

		}


		public override void Dispose()
		{
			Left.Dispose();
			Right.Dispose();
			Center.Dispose();
		}

      public override void Load()
		{
			Left.LoadImage();
			Right.LoadImage();
			Center.LoadFromFile();
		}


		/// <summary>
		/// This is a debugging aid.  No text is guaranteed.
		/// </summary>
		/// <returns>The result of this function is a string representation of the object.</returns>
		public override string ToString()
		{
			return string.Format ( "{0}", GetType().Name );
		}

      #region Properties

      public MetaDataCompositeExtremity Left
      {
         get { return m_left; }
      }

      public MetaDataCompositeExtremity Right
      {
         get { return m_right; }
      }
      #endregion


      #region Internal functions

      internal ResourceKey Center
      {
         get { return m_center; }
      }
      #endregion
   }

	/// <summary>
	/// Represents a linear border meta-data.
	/// </summary>
	public sealed class MetaDataLinearBorder : MetaDataComposite, IMetaDataBorder
	{
      public const float DefaultMaxRatioBetweenThicknessAndLength = 0.6f;

		private PointF m_designTimeAnnotationLocation = new PointF();
		private SizeF  m_userClippingEdge = new SizeF();
      private float m_maxRatioBetweenThicknessAndLength = DefaultMaxRatioBetweenThicknessAndLength;

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataLinearBorder"/> class.
		/// </summary>
		/// <param name="leftLocation">The location o the left side image.</param>
		/// <param name="centerLocation">The location o the center image.</param>
		/// <param name="rightLocation">The location o the right side image.</param>
      /// <param name="projection">Defines whether assymetrical borders must be used to make a symmetrical ones.</param>
      public MetaDataLinearBorder ( string leftLocation, string centerLocation, string rightLocation, SymmetricProjectionUsage projection )
         : base ( leftLocation, centerLocation, rightLocation, projection )
		{
           
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataLinearBorder"/> class.
		/// </summary>
		/// <param name="leftLocation">The location o the left side image.</param>
		/// <param name="centerLocation">The location o the center image.</param>
		/// <param name="rightLocation">The location o the right side image.</param>
		public MetaDataLinearBorder ( string leftLocation, string centerLocation, string rightLocation )
			: this ( leftLocation, centerLocation, rightLocation, SymmetricProjectionUsage.None )
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="MetaDataLinearBorder"/> class.
		/// </summary>
		/// <param name="border">The <see cref="MetaDataLinearBorder"/> the create a deep copy from.</param>
		public MetaDataLinearBorder ( MetaDataLinearBorder border )
         : base ( border )
		{
         this.DefaultDesignTimeAnnotationLocation = border.DefaultDesignTimeAnnotationLocation;
         this.UserClippingEdge = border.UserClippingEdge;
         this.MaxRatioBetweenThicknessAndLength = border.MaxRatioBetweenThicknessAndLength;
		}

		/// <summary>
		/// Gets a deep copy of this object.
		/// </summary>
		public override object Clone()
		{
			return new MetaDataLinearBorder ( this );
		}

      internal float ClippingEdge
      {
         get
         {
            return 0;
         }
      }

      #region IMetaDataBorder implementation


		/// <summary>
		/// Gets or sets the user defined clipping edge.  This clipping edge forces the linear
		/// image area.
		/// </summary>
      [TypeConverter ( typeof ( SizeValueConverter ) )]
      public SizeF UserClippingEdge
		{
			get
			{
				return m_userClippingEdge;
			}
			set
			{
				m_userClippingEdge = value;
			}
		}

      /// <summary>
      /// Gets or sets the default owner draw position.
      /// </summary>
      [TypeConverter ( typeof ( PointFConverter ) )]
      [EditorBrowsable ( EditorBrowsableState.Never )]
      public PointF DefaultDesignTimeAnnotationLocation
      {
         get
         {
            return m_designTimeAnnotationLocation;
         }
         set
         {
            m_designTimeAnnotationLocation = value;
         }
      }


		/// <summary>
		/// The maximum ratio between the thickness of image and the length of the scale
		/// </summary>
		public float MaxRatioBetweenThicknessAndLength
		{
			get
			{
            return m_maxRatioBetweenThicknessAndLength;
			}
			set
			{
				m_maxRatioBetweenThicknessAndLength = value;
			}
		}
      #endregion
   }
}
