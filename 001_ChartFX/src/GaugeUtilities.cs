using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.CalculatedValues;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;

class GaugeUtilities
{
	#region Private Fields
	private static readonly Type defaultValueType = typeof( double );
	#endregion
	
	/// <summary>
	/// Lets a stored value be read back only as a primitive or a decimal, the values that an
	/// indicator takes as a number; any other type in the data is refused.
	/// </summary>
	private sealed class ValueTypeBinder : SerializationBinder
	{
		public override Type BindToType( string assemblyName, string typeName )
		{
			Type type = Type.GetType( typeName + ", " + assemblyName );
			if( type == null || !( type.IsPrimitive || type == typeof( decimal ) ) )
			{
				throw new SerializationException( typeName );
			}
			return type;
		}
	}
	
	#region Public Methods
	public static void RequireSpecificCulture( CultureInfo culture )
	{
		if( culture != null && culture.IsNeutralCulture )
		{
			throw new ArgumentException( "The culture is neutral. Therefore, it cannot be used in formatting and parsing." );
		}
	}
	
	public static bool IsNullOrEmpty( string value )
	{
		return value == null || value == string.Empty;
	}
	
	public static void PersistGauge( IPersistBase pers, FileFormat format, BaseGauge gauge )
	{
		ContentFlags flags;
		
		if( format == FileFormat.BinaryTemplate || format == FileFormat.XmlTemplate )
		{
			pers.Flags |= PersFlags.Template;
			flags = ContentFlags.Template;
		}
		else
		{
			flags = ContentFlags.All;
		}
		
		if( ( pers.Flags & PersFlags.ReadOnly ) != 0 )
		{
			flags &= ~ContentFlags.Data;
		}
		
		pers.FileContents = ( int )flags;
		pers.FileVersion = 5;
		
		GaugeUtilities.StartPersist( pers, gauge );
	}
	
	public static void StartPersist( IPersistBase pers, object mainObject )
	{
		pers.Start( mainObject, mainObject.GetType().Name, PersFlags.Copy, null );
	}
	
	public static void SerializeValue( string name, bool saving, ref object val, IPersistBase pers )
	{
		double value;
		string stringValue;
		int intValue;
		bool boolValue;
		short shortValue;
		MemoryStream stream;
		MemoryStream stream2;
		BinaryReader reader;
		BinaryWriter writer;
		string text;
		string str;
		
		string type = null;
		Type objectType = null;
		
		if( saving )
		{
			objectType = val.GetType();
			if( val.GetType() != GaugeUtilities.defaultValueType )
			{
				type = val.GetType().FullName;
			}
		}
		
		pers.Serialize( name + "Type", ref type );
		if( !saving )
		{
			if( type == null || type.Trim() == string.Empty )
			{
				objectType = GaugeUtilities.defaultValueType;
			}
			else
			{
				try
				{
					objectType = Type.GetType( type );
				}
				catch
				{
					objectType = null;
				}
			}
		}
		
		bool s = false;
		if( objectType != null )
		{
			if( objectType == typeof( double ) )
			{
				value = 0;
				if( saving )
				{
					value = ( double )val;
				}
				
				pers.Serialize( name, ref value, 0 );
				
				if( !saving )
				{
					val = value;
				}
				
				s = true;
			}
			else if( objectType == typeof( string ) )
			{
				stringValue = null;
				if( saving )
				{
					stringValue = ( string )val;
				}
				
				pers.Serialize( name, ref stringValue );
				
				if( !saving )
				{
					val = stringValue;
				}
				
				s = true;
			}
			else if( objectType == typeof( int ) )
			{
				intValue = 0;
				if( saving )
				{
					intValue = ( int )val;
				}
				
				pers.Serialize( name, ref intValue, 0 );
				
				if( !saving )
				{
					val = intValue;
				}
				
				s = true;
			}
			else if( objectType.IsEnum )
			{
				val = pers.Serialize( name, ( Enum )val, null );
				s = true;
			}
			else if( objectType == typeof( bool ) )
			{
				boolValue = false;
				if( saving )
				{
					boolValue = ( bool )val;
				}
				
				pers.Serialize( name, ref boolValue, false );
				
				if( !saving )
				{
					val = boolValue;
				}
				
				s = true;
			}
			else if( objectType == typeof( short ) )
			{
				shortValue = 0;
				if( saving )
				{
					shortValue = ( short )val;
				}
				
				pers.Serialize( name, ref shortValue, 0 );
				
				if( !saving )
				{
					val = shortValue;
				}
				
				s = true;
			}
		}
		
		if( !s )
		{
			foreach( MethodInfo info2 in pers.GetType().GetMethods() )
			{
				if( info2.Name != "Serialize" )
				{
					continue;
				}
				
				ParameterInfo[] parameters = info2.GetParameters();
				if( ( parameters.Length != 2 ) ||
				    ( parameters[ 0 ].ParameterType != typeof( string ) ) ||
				    ( parameters[ 1 ].ParameterType != objectType ) ||
				    !parameters[ 1 ].IsRetval )
				{
					continue;
				}
				
				if( saving )
				{
					info2.Invoke( pers, new object[] { name, val } );
				}
				else
				{
					info2.Invoke( pers, new object[] { name, null } );
				}
				s = true;
			}
		}
		
		if( !s )
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			if( saving )
			{
				try
				{
					using( stream = new MemoryStream() )
					{
						binaryFormatter.Serialize( stream, val );
						stream.Position = 0;
						using( reader = new BinaryReader( stream ) )
						{
							text = Convert.ToBase64String( reader.ReadBytes( ( int )stream.Length ) );
							pers.Serialize( name, ref text );
						}
					}
				}
				catch( Exception exception )
				{
					throw new InvalidOperationException(
						"The underlying value cannot be serialized.",
						exception );
				}
			}
			else
			{
				str = null;
				pers.Serialize( name, ref str );
				binaryFormatter.Binder = new ValueTypeBinder();
				try
				{
					using( stream2 = new MemoryStream() )
					{
						using( writer = new BinaryWriter( stream2 ) )
						{
							writer.Write( Convert.FromBase64String( str ) );
							writer.Flush();
							stream2.Position = 0;
							
							val = binaryFormatter.Deserialize( stream2 );
						}
					}
				}
				catch( Exception exception2 )
				{
					throw new InvalidOperationException(
						"The underlying value cannot be serialized.",
						exception2 );
				}
			}
		}
	}

	public static IStyle SerializeStyle( bool saving, IPersistBase pers, IStyle style, IStyle defaultStyle )
	{
		return GaugeUtilities.SerializeStyle( saving, pers, style, defaultStyle, PaletteStyles.Auto );
	}
	
	public static IStyle SerializeStyle( bool saving, IPersistBase pers, IStyle style, IStyle defaultStyle, PaletteStyles paletteStyles )
	{
		return GaugeUtilities.SerializeStyle( saving, pers, style, defaultStyle, paletteStyles, "Style" );
	}

	public static IStyle SerializeStyle( bool saving, IPersistBase pers, IStyle style, IStyle defaultStyle, PaletteStyles paletteStyles, string name )
	{
		bool styleSerialized;
		return GaugeUtilities.SerializeStyle( saving, pers, style, defaultStyle, paletteStyles, name, out styleSerialized );
	}
	
	public static IStyle SerializeStyle( bool saving, IPersistBase pers, IStyle style, IStyle defaultStyle, PaletteStyles paletteStyles, string name, out bool styleSerialized )
	{
		string s = null;
		if( saving )
		{
			if( paletteStyles == PaletteStyles.Always || ( paletteStyles == PaletteStyles.Auto && style.Name != defaultStyle.Name ) )
			{
				s = style.Name;
			}
		}
		
		pers.Serialize( name, ref s );
		if( saving )
		{
			styleSerialized = true;
			return style;
		}
		else if( !GaugeUtilities.IsNullOrEmpty( s ) )
		{
			styleSerialized = true;
			var constructorInfo = style.GetType().GetConstructor( new Type[] { typeof( string ) } );
			return ( IStyle )constructorInfo.Invoke( new object[] { s } );
		}
		else
		{
			styleSerialized = false;
			if( ( pers.Flags & PersFlags.Template ) != 0 )
			{
				return style;
			}
			else
			{
				return defaultStyle;
			}
		}
	}

	public static void SerializeBytes( string name, bool saving, IPersistBase pers, ref byte[] bytes )
	{
		string s = null;
		
		if( saving && ( ( bytes != null ) && ( bytes.Length != 0 ) ) )
		{
			s = Convert.ToBase64String( bytes );
		}
		
		pers.Serialize( name, ref s );
		
		if( !saving )
		{
			if( ( s != null ) && ( s != string.Empty ) )
			{
				bytes = Convert.FromBase64String( s );
			}
			else
			{
				bytes = null;
			}
		}
	}

	public static StyleTargetTypes GetStyleTargetType( Type type )
	{
		if( type == typeof( RadialGauge ) )
		{
			return StyleTargetTypes.RadialGauge;
		}
		else if( type == typeof( HorizontalGauge ) )
		{
			return StyleTargetTypes.HorizontalGauge;
		}
		else if( type == typeof( VerticalGauge ) )
		{
			return StyleTargetTypes.VerticalGauge;
		}
		else if( type == typeof( DigitalPanel ) )
		{
			return StyleTargetTypes.DigitalPanel;
		}
		else
		{
			throw new ArgumentException( "Invalid target." );
		}
	}

	public static void DrawDebugBounds( IGraphicsEx graphics, RectangleF rect, float penWidth )
	{
		GraphicsState status = graphics.Save();

		graphics.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
		
		using( Brush brush = new SolidBrush( Color.White ) )
		{
			graphics.FillRectangle( brush, rect.X, rect.Y, rect.Width, rect.Height );
		}
		
		using( Pen pen = new Pen( Color.Red, penWidth ) )
		{
			graphics.DrawLine( pen, rect.X, rect.Y, rect.Width + rect.X, rect.Height + rect.Y );
		}
		
		using( Pen pen2 = new Pen( Color.Black, penWidth ) )
		{
			pen2.LineJoin = LineJoin.Round;
			graphics.DrawRectangle( pen2, rect.X, rect.Y, rect.Width, rect.Height );
		}
		
		graphics.Restore( status );
	}

	public static void AssignTargetValue( IIndicator indicator, CalculatedValue calculatedValue )
	{
		if( calculatedValue == null )
		{
			return;
		}
		
		if( calculatedValue.SourceValue == indicator )
		{
			throw new ArgumentException( "Recursion detected." );
		}
		
		if( calculatedValue.TargetValue != null )
		{
			throw new ArgumentException( "A calculated value cannot have more than one target value." );
		}
		
		calculatedValue.TargetValue = indicator;
	}

	public static FileInfo FindFileInSearchPaths( string fileName )
	{
		ArrayList list = new ArrayList();
		try
		{
			list.Add( new FileInfo( typeof( AngleMath ).Assembly.Location ).Directory );
			list.Add( new DirectoryInfo( Path.Combine( ApplicationPaths.Instance.ApplicationDirectory.FullName, "bin" ) ) );
			list.Add( new DirectoryInfo( Directory.GetCurrentDirectory() ) );
			list.AddRange( AngleMath.GetAssemblyFolders() );
		}
		catch( Exception )
		{
		}
		
		FileInfo info = null;
		foreach( DirectoryInfo info2 in list )
		{
			if( info2 == null )
			{
				continue;
			}
			
			string path = Path.Combine( info2.FullName, fileName );
			if( File.Exists( path ) )
			{
				info = new FileInfo( path );
				break;
			}
		}
		return info;
	}
	
	public static string DescribeRange( IRange range )
	{
		return string.Format( "{0} ({1}, {2})", range.GetType().Name, range.Min, range.Max );
	}

	public static bool MatricesEqual( Matrix first, Matrix second )
	{
		for( int i = 0; i < first.Elements.Length; i++ )
		{
			if( first.Elements[ i ] != second.Elements[ i ] )
			{
				return false;
			}
		}
		return true;
	}

	public static bool IsIdentityMatrix( Matrix transform )
	{
		using( Matrix matrix = new Matrix() )
		{
			matrix.Reset();
			return GaugeUtilities.MatricesEqual( transform, matrix );
		}
	}

	public static string MatrixToString( Matrix matrix )
	{
		StringBuilder builder = new StringBuilder();
		foreach( float element in matrix.Elements )
		{
			float value = element;
			builder.Append( value );
			builder.Append( "," );
		}
		builder.Length -= 1;
		return builder.ToString();
	}

	public static FileInfo CreateLogFile( string name )
	{
		return GaugeUtilities.CreateLogFile( name, true );
	}

	public static FileInfo CreateLogFile( string name, bool deleteExisting )
	{
		FileInfo info;
		try
		{
			string path = Path.Combine( ApplicationPaths.Instance.ApplicationDirectory.FullName, "Log" );
			if( !Directory.Exists( path ) )
			{
				Directory.CreateDirectory( path );
			}
			
			string logFilePath = Path.Combine( path, string.Format( "{0}.{1}.log", 
				name, AssemblyMetadata.Instance.AssemblyVersion ) );
			
			if( deleteExisting )
			{
				try
				{
					if( File.Exists( logFilePath ) )
					{
						File.Delete( logFilePath );
					}
				}
				catch( Exception )
				{
				}
			}
			
			info = new FileInfo( logFilePath );
		}
		catch
		{
			info = null;
		}
		return info;
	}

	public static Type[] GetAllowedChildTypes( Type scaleType )
	{
		if( scaleType == typeof( RadialScale ) )
		{
			return new Type[] { typeof( Needle ), typeof( Marker ) };
		}
		else
		{
			return new Type[] { typeof( Filler ), typeof( Marker ) };
		}
	}

	public static float PickNearerValue( float first, float second, float target )
	{
		PolarPoint c = new PolarPoint( 1f, first );
		PolarPoint c2 = new PolarPoint( 1f, second );
		PolarPoint c3 = new PolarPoint( 1f, target );
		float firstDistance = GaugeUtilities.Distance( c.Point, c3.Point );
		float secondDistance = GaugeUtilities.Distance( c2.Point, c3.Point );
		if( firstDistance < secondDistance )
		{
			return first;
		}
		return second;
	}

	public static float Distance( PointF first, PointF second )
	{
		return ( float )Math.Sqrt( ( double )( ( ( ( first.X - second.X ) * ( first.X - second.X ) ) + ( ( first.Y - second.Y ) * ( first.Y - second.Y ) ) ) ) );
	}

	public static PointF Midpoint( PointF first, PointF second )
	{
		float start = first.X;
		float top = first.Y;
		float end = second.X;
		float bottom = second.Y;
		
		if( start > end )
		{
			AngleMath.Swap( ref start, ref end );
		}
		
		if( top > bottom )
		{
			AngleMath.Swap( ref top, ref bottom );
		}
		
		return new PointF( 
			( ( end - start ) / 2 ) + start, 
			( ( bottom - top ) / 2 ) + top );
	}

	public static Matrix CreateCenteredMatrix( RectangleF rect )
	{
		float side = Math.Min( rect.Width, rect.Height );
		return GaugeUtilities.CreateScaledMatrix( rect, side, side );
	}

	public static RectangleF TransformRectangle( Matrix matrix, RectangleF rect )
	{
		PointF tf = new PointF( rect.X, rect.Y );
		PointF[] points = new PointF[] { tf, PointF.Empty, new PointF( 1f, 0f ) };
		matrix.TransformPoints( points );
		PointF tf2 = points[ 0 ];
		float scale = GaugeUtilities.Distance( points[ 1 ], points[ 2 ] );
		return new RectangleF( tf2, new SizeF( rect.Width * scale, rect.Height * scale ) );
	}

	private static Matrix CreateScaledMatrix( RectangleF rect, float scaleX, float scaleY )
	{
		PointF tf = new PointF( rect.Width / 2, rect.Height / 2 );
		Matrix matrix = AngleMath.CreateFlipYMatrix();
		matrix.Translate( tf.X, -tf.Y );
		matrix.Scale( scaleX / 2, scaleY / 2 );
		return matrix;
	}

	public static void SerializeCulture( bool saving, IPersistBase pers, ref CultureInfo culture )
	{
		string str = null;
		if( culture != null )
		{
			str = culture.Name;
		}
		
		pers.Serialize( "Culture", ref str );
		if( !saving )
		{
			if( str != null )
			{
				culture = new CultureInfo( str );
			}
			else
			{
				culture = null;
			}
		}
	}

	public static double ToRadians( float degrees )
	{
		return ( ( ( double )degrees ) * Math.PI ) / 180.0;
	}

	public static float ToDegrees( double radians )
	{
		return ( float )( ( ( radians * 180.0 ) / Math.PI ) );
	}

	public static string GetDisplayText( IHitTestTarget hitTestTarget )
	{
		string str;
		if( GlobalSettings.Instance.UseToStringForToolTip )
		{
			str = hitTestTarget.ToString();
		}
		else
		{
			IndicatorTemplate template = new IndicatorTemplate( hitTestTarget.ToolTip, hitTestTarget );
			str = template.BuildText();
		}
		return str;
	}
	#endregion
}
