using System;
using System.ComponentModel;
using System.Collections;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.Customization
{
	/// <summary>
	/// Represents a style describing a thousand marker.
	/// </summary>
   /// <remarks>
   /// There are two built-in styles associated to this class: the 
   /// <see cref="ThousandMarkerStyle.Normal"/> and
   /// <see cref="ThousandMarkerStyle.Italic"/> styles.
   /// </remarks>
   [TypeConverter (typeof (ThousandMarkerStyleConverter))]
	public struct ThousandMarkerStyle : IStyle
	{
      internal enum ThousandMarkerStyleKind
      {
         Normal2 = 0,
         Italic2 = 1,
      }

      static Hashtable s_nativeValues = null;
      static object s_gate = new object();

      private string      m_styleName;
      private Enum        m_value;

      private static void Init ()
      {
         Hashtable table = new Hashtable();
         table[ "normal" ] = ThousandMarkerStyleKind.Normal2;
         table[ "italic" ] = ThousandMarkerStyleKind.Italic2;
         s_nativeValues = table;
      }

      /// <summary>
      /// Initializes a new instance of the ThousandMarkerStyle structure.
      /// </summary>
      public ThousandMarkerStyle (string styleName)
      {
         if ( styleName == null )
            throw new ArgumentNullException( "styleName" );

         if ( styleName.Trim() == string.Empty )
            throw new ArgumentException( "The style name should not be an empty string.", "styleName" );

         m_styleName = styleName;
         if ( s_nativeValues == null )
            lock ( s_gate )
               if ( s_nativeValues == null )
                  Init();

         m_value = (Enum)s_nativeValues[ m_styleName.Trim().ToLowerInvariant() ];

         if ( !this.BuiltIn )
         {
            try
            {
               ResourceLibrary.Current.ResolveStyle (this);
            }
            catch ( Exception exc )
            {
               throw new ArgumentException( "The name of the style is not valid.", "styleName", exc );
            }
         }
      }


      private ThousandMarkerStyle (string styleName, ThousandMarkerStyleKind value )
		{
         m_styleName = styleName;
         m_value = value;
		}

		/// <summary>
		/// Returns an array containing all the built-in styles.
		/// </summary>
		/// <returns>The requested styles.</returns>
      public static ThousandMarkerStyle[] GetBuiltInStyles()
      {
         return (ThousandMarkerStyle[]) StyleUtils.GetStyleValues( typeof( ThousandMarkerStyle ) ).ToArray( typeof ( ThousandMarkerStyle ) );
      }

		/// <summary>
		/// Gets the "Normal" built-in style.
		/// </summary>
		public static ThousandMarkerStyle Normal
		{
			get
			{
				return new ThousandMarkerStyle ( "Normal", ThousandMarkerStyleKind.Normal2 );
			}
		}

		/// <summary>
		/// Gets the "Italic" built-in style.
		/// </summary>
		public static ThousandMarkerStyle Italic
		{
			get
			{
				return new ThousandMarkerStyle ( "Italic", ThousandMarkerStyleKind.Italic2 );
			}
		}


      /// <summary>
      ///  Resolve the style so that you can find out whether it is a dummy default style or a
      ///  builtin one.
      /// </summary>
      private void ResolveStyle ()
      {
         if ( m_styleName == null )
         {
            m_value =  ThousandMarkerStyleKind.Normal2; 
            m_styleName = Normal.Name;
         }
      }

		/// <summary>
		/// Gets the name of the style.
		/// </summary>
		public string Name
		{
			get
			{
            ResolveStyle();
				return m_styleName;
			}
		}

      Enum IStyle.NativeStyleValue
      {
         get
         {
            ResolveStyle ();
            return m_value;
         }
      }

		/// <summary>
		/// Gets a value indicating whether the style is one of the built-in ones.
		/// </summary>
		public bool BuiltIn
		{
			get
			{
				return m_value != null;
			}
		}

		/// <summary>
		/// The equality operator.
		/// </summary>
		/// <param name="lhs">The left hand object to compare.</param>
		/// <param name="rhs">The right hand object to compare.</param>
		/// <returns>Returns true if <b>lhs</b> is the equal to <b>rhs</b>.</returns>
		public static bool operator == ( ThousandMarkerStyle lhs, ThousandMarkerStyle rhs )
		{
			return StyleUtils.SameName(lhs.Name, rhs.Name);
		}

		/// <summary>
		/// The not equal operator.
		/// </summary>
		/// <param name="lhs">The left hand object to compare.</param>
		/// <param name="rhs">The right hand object to compare.</param>
		/// <returns>Returns true if <b>lhs</b> is not the equal to <b>rhs</b>.</returns>
		public static bool operator != ( ThousandMarkerStyle lhs, ThousandMarkerStyle rhs )
		{
			return !( lhs == rhs );
		}

		/// <summary>
		/// Gets an int representing the hashcode of the current object.
		/// </summary>
		/// <returns>The hashcode of the current object.</returns>
		public override int GetHashCode()
		{
         return StyleUtils.GetNameHashCode(Name);
		}

		/// <summary>
		/// Converts the specified <see cref="ThousandMarkerStyle"/> into a string.
		/// </summary>
		/// <param name="style">The style to cast.</param>
		/// <returns>The string version of <b>style</b>.</returns>
		public static explicit operator string ( ThousandMarkerStyle style )
		{
			return style.Name;
		}

		/// <summary>
		/// Converts the specified string into a <see cref="ThousandMarkerStyle"/>.
		/// </summary>
		/// <param name="styleName">The style name to wrap inside a <see cref="ThousandMarkerStyle"/> object.</param>
		/// <returns>The <b>styleName</b> in wrapped into a <see cref="ThousandMarkerStyle"/> object.</returns>
		public static implicit operator ThousandMarkerStyle ( string styleName )
		{
			return new ThousandMarkerStyle ( styleName );
		}

		/// <summary>
		/// Gets a value indicating whether <paramref name="obj"/> is equal to the current instance.
		/// </summary>
		/// <param name="obj">The object to test against.</param>
		/// <returns>Returns true if <paramref name="obj"/> is equal to the current instance, otherwise false.</returns>
		public override bool Equals(object obj)
		{
         if ( obj is string )
            return this.Name == (string)obj;
         else if ( obj is ThousandMarkerStyle )
            return this == (ThousandMarkerStyle) obj;

         return false;
		}

		/// <summary>
		/// Gets the string representation of the object.
		/// </summary>
		/// <returns>The string representation of the object.</returns>
		public override string ToString()
		{
			return Name;
		}

      int IComparable.CompareTo (object obj)
      {
         if ( obj is ThousandMarkerStyle )
            return Name.CompareTo( ((ThousandMarkerStyle)obj).Name );

         return Name.CompareTo(obj);
      }
	}

   /// <summary>
   /// Represents a style describing a decimal dot .
   /// </summary>
   /// <remarks>
   /// There are four built-in styles associated to this class: the 
   /// <see cref="DecimalDotStyle.Circle"/>,
   /// <see cref="DecimalDotStyle.Square"/>,
   /// <see cref="DecimalDotStyle.CircleItalic"/> and
   /// <see cref="DecimalDotStyle.SquareItalic"/> styles.
   /// </remarks>
   [TypeConverter (typeof (DecimalDotStyleConverter))]
	public struct DecimalDotStyle : IStyle
	{
      internal enum DecimalDotStyleKind
      {
         Circle2 = 0,
         Square2 = 1,
         CircleItalic2 = 2,
         SquareItalic2 = 3,
      }

      static Hashtable s_nativeValues = null;
      static object s_gate = new object();

      private string      m_styleName;
      private Enum        m_value;

      private static void Init ()
      {
         Hashtable table = new Hashtable();
         table[ "circle" ] = DecimalDotStyleKind.Circle2;
         table[ "square" ] = DecimalDotStyleKind.Square2;
         table[ "circleitalic" ] = DecimalDotStyleKind.CircleItalic2;
         table[ "squareitalic" ] = DecimalDotStyleKind.SquareItalic2;
         s_nativeValues = table;
      }

      /// <summary>
      /// Initializes a new instance of the DecimalDotStyle structure.
      /// </summary>
      public DecimalDotStyle (string styleName)
      {
         if ( styleName == null )
            throw new ArgumentNullException( "styleName" );

         if ( styleName.Trim() == string.Empty )
            throw new ArgumentException( "The style name should not be an empty string.", "styleName" );

         m_styleName = styleName;
         if ( s_nativeValues == null )
            lock ( s_gate )
               if ( s_nativeValues == null )
                  Init();

         m_value = (Enum)s_nativeValues[ m_styleName.Trim().ToLowerInvariant() ];

         if ( !this.BuiltIn )
         {
            try
            {
               ResourceLibrary.Current.ResolveStyle (this);
            }
            catch ( Exception exc )
            {
               throw new ArgumentException( "The name of the style is not valid.", "styleName", exc );
            }
         }
      }


      private DecimalDotStyle (string styleName, DecimalDotStyleKind value )
		{
         m_styleName = styleName;
         m_value = value;
		}

		/// <summary>
		/// Returns an array containing all the built-in styles.
		/// </summary>
		/// <returns>The requested styles.</returns>
      public static DecimalDotStyle[] GetBuiltInStyles()
      {
         return (DecimalDotStyle[]) StyleUtils.GetStyleValues( typeof( DecimalDotStyle ) ).ToArray( typeof ( DecimalDotStyle ) );
      }

		/// <summary>
		/// Gets the "Circle" built-in style.
		/// </summary>
		public static DecimalDotStyle Circle
		{
			get
			{
				return new DecimalDotStyle ( "Circle", DecimalDotStyleKind.Circle2 );
			}
		}

		/// <summary>
		/// Gets the "Square" built-in style.
		/// </summary>
		public static DecimalDotStyle Square
		{
			get
			{
				return new DecimalDotStyle ( "Square", DecimalDotStyleKind.Square2 );
			}
		}

		/// <summary>
		/// Gets the "CircleItalic" built-in style.
		/// </summary>
		public static DecimalDotStyle CircleItalic
		{
			get
			{
				return new DecimalDotStyle ( "CircleItalic", DecimalDotStyleKind.CircleItalic2 );
			}
		}

		/// <summary>
		/// Gets the "SquareItalic" built-in style.
		/// </summary>
		public static DecimalDotStyle SquareItalic
		{
			get
			{
				return new DecimalDotStyle ( "SquareItalic", DecimalDotStyleKind.SquareItalic2 );
			}
		}


      /// <summary>
      ///  Resolve the style so that you can find out whether it is a dummy default style or a
      ///  builtin one.
      /// </summary>
      private void ResolveStyle ()
      {
         if ( m_styleName == null )
         {
            m_value =  DecimalDotStyleKind.Circle2; 
            m_styleName = Circle.Name;
         }
      }

		/// <summary>
		/// Gets the name of the style.
		/// </summary>
		public string Name
		{
			get
			{
            ResolveStyle();
				return m_styleName;
			}
		}

      Enum IStyle.NativeStyleValue
      {
         get
         {
            ResolveStyle ();
            return m_value;
         }
      }

		/// <summary>
		/// Gets a value indicating whether the style is one of the built-in ones.
		/// </summary>
		public bool BuiltIn
		{
			get
			{
				return m_value != null;
			}
		}

		/// <summary>
		/// The equality operator.
		/// </summary>
		/// <param name="lhs">The left hand object to compare.</param>
		/// <param name="rhs">The right hand object to compare.</param>
		/// <returns>Returns true if <b>lhs</b> is the equal to <b>rhs</b>.</returns>
		public static bool operator == ( DecimalDotStyle lhs, DecimalDotStyle rhs )
		{
			return StyleUtils.SameName(lhs.Name, rhs.Name);
		}

		/// <summary>
		/// The not equal operator.
		/// </summary>
		/// <param name="lhs">The left hand object to compare.</param>
		/// <param name="rhs">The right hand object to compare.</param>
		/// <returns>Returns true if <b>lhs</b> is not the equal to <b>rhs</b>.</returns>
		public static bool operator != ( DecimalDotStyle lhs, DecimalDotStyle rhs )
		{
			return !( lhs == rhs );
		}

		/// <summary>
		/// Gets an int representing the hashcode of the current object.
		/// </summary>
		/// <returns>The hashcode of the current object.</returns>
		public override int GetHashCode()
		{
         return StyleUtils.GetNameHashCode(Name);
		}

		/// <summary>
		/// Converts the specified <see cref="DecimalDotStyle"/> into a string.
		/// </summary>
		/// <param name="style">The style to cast.</param>
		/// <returns>The string version of <b>style</b>.</returns>
		public static explicit operator string ( DecimalDotStyle style )
		{
			return style.Name;
		}

		/// <summary>
		/// Converts the specified string into a <see cref="DecimalDotStyle"/>.
		/// </summary>
		/// <param name="styleName">The style name to wrap inside a <see cref="DecimalDotStyle"/> object.</param>
		/// <returns>The <b>styleName</b> in wrapped into a <see cref="DecimalDotStyle"/> object.</returns>
		public static implicit operator DecimalDotStyle ( string styleName )
		{
			return new DecimalDotStyle ( styleName );
		}

		/// <summary>
		/// Gets a value indicating whether <paramref name="obj"/> is equal to the current instance.
		/// </summary>
		/// <param name="obj">The object to test against.</param>
		/// <returns>Returns true if <paramref name="obj"/> is equal to the current instance, otherwise false.</returns>
		public override bool Equals(object obj)
		{
         if ( obj is string )
            return this.Name == (string)obj;
         else if ( obj is DecimalDotStyle )
            return this == (DecimalDotStyle) obj;

         return false;
		}

		/// <summary>
		/// Gets the string representation of the object.
		/// </summary>
		/// <returns>The string representation of the object.</returns>
		public override string ToString()
		{
			return Name;
		}

      int IComparable.CompareTo (object obj)
      {
         if ( obj is DecimalDotStyle )
            return Name.CompareTo( ((DecimalDotStyle)obj).Name );

         return Name.CompareTo(obj);
      }
	}
}
