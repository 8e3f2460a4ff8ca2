using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections;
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
	
	#region Public Methods
	public static void RequireSpecificCulture( CultureInfo A_0 )
	{
		if( A_0 != null && A_0.IsNeutralCulture )
		{
			throw new ArgumentException( "The culture is neutral. Therefore, it cannot be used in formatting and parsing." );
		}
	}
	
	public static bool IsNullOrEmpty( string A_0 )
	{
		return A_0 == null || A_0 == string.Empty;
	}
	
	public static void PersistGauge( IPersistBase A_0, FileFormat A_1, BaseGauge A_2 )
	{
		ContentFlags flags;
		
		if( A_1 == FileFormat.BinaryTemplate || A_1 == FileFormat.XmlTemplate )
		{
			A_0.Flags |= PersFlags.Template;
			flags = ContentFlags.Template;
		}
		else
		{
			flags = ContentFlags.All;
		}
		
		if( ( A_0.Flags & PersFlags.ReadOnly ) != 0 )
		{
			flags &= ~ContentFlags.Data;
		}
		
		A_0.FileContents = ( int )flags;
		A_0.FileVersion = 5;
		
		GaugeUtilities.StartPersist( A_0, A_2 );
	}
	
	public static void StartPersist( IPersistBase A_0, object A_1 )
	{
		A_0.Start( A_1, A_1.GetType().Name, PersFlags.Copy, null );
	}
	
	public static void SerializeValue( string A_0, bool A_1, ref object A_2, IPersistBase A_3 )
	{
		double value;
		string text2;
		int num;
		bool flag2;
		short num2;
		MemoryStream stream;
		MemoryStream stream2;
		BinaryReader reader;
		BinaryWriter writer;
		string text;
		string str;
		
		string type = null;
		Type objectType = null;
		
		if( A_1 )
		{
			objectType = A_2.GetType();
			if( A_2.GetType() != GaugeUtilities.defaultValueType )
			{
				type = A_2.GetType().FullName;
			}
		}
		
		A_3.Serialize( A_0 + "Type", ref type );
		if( !A_1 )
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
				if( A_1 )
				{
					value = ( double )A_2;
				}
				
				A_3.Serialize( A_0, ref value, 0 );
				
				if( !A_1 )
				{
					A_2 = value;
				}
				
				s = true;
			}
			else if( objectType == typeof( string ) )
			{
				text2 = null;
				if( A_1 )
				{
					text2 = ( string )A_2;
				}
				
				A_3.Serialize( A_0, ref text2 );
				
				if( !A_1 )
				{
					A_2 = text2;
				}
				
				s = true;
			}
			else if( objectType == typeof( int ) )
			{
				num = 0;
				if( A_1 )
				{
					num = ( int )A_2;
				}
				
				A_3.Serialize( A_0, ref num, 0 );
				
				if( !A_1 )
				{
					A_2 = num;
				}
				
				s = true;
			}
			else if( objectType.IsEnum )
			{
				A_2 = A_3.Serialize( A_0, ( Enum )A_2, null );
				s = true;
			}
			else if( objectType == typeof( bool ) )
			{
				flag2 = false;
				if( A_1 )
				{
					flag2 = ( bool )A_2;
				}
				
				A_3.Serialize( A_0, ref flag2, false );
				
				if( !A_1 )
				{
					A_2 = flag2;
				}
				
				s = true;
			}
			else if( objectType == typeof( short ) )
			{
				num2 = 0;
				if( A_1 )
				{
					num2 = ( short )A_2;
				}
				
				A_3.Serialize( A_0, ref num2, ( short )0 );
				
				if( !A_1 )
				{
					A_2 = num2;
				}
				
				s = true;
			}
		}
		
		if( !s )
		{
			foreach( MethodInfo info2 in A_3.GetType().GetMethods() )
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
				
				if( A_1 )
				{
					info2.Invoke( A_3, new object[] { A_0, A_2 } );
				}
				else
				{
					info2.Invoke( A_3, new object[] { A_0, null } );
				}
				s = true;
			}
		}
		
		if( !s )
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			if( A_1 )
			{
				try
				{
					using( stream = new MemoryStream() )
					{
						binaryFormatter.Serialize( stream, A_2 );
						stream.Position = 0;
						using( reader = new BinaryReader( stream ) )
						{
							text = Convert.ToBase64String( reader.ReadBytes( ( int )stream.Length ) );
							A_3.Serialize( A_0, ref text );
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
				A_3.Serialize( A_0, ref str );
				try
				{
					using( stream2 = new MemoryStream() )
					{
						using( writer = new BinaryWriter( stream2 ) )
						{
							writer.Write( Convert.FromBase64String( str ) );
							writer.Flush();
							stream2.Position = 0;
							
							A_2 = binaryFormatter.Deserialize( stream2 );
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

	public static IStyle SerializeStyle( bool A_0, IPersistBase A_1, IStyle A_2, IStyle A_3 )
	{
		return GaugeUtilities.SerializeStyle( A_0, A_1, A_2, A_3, PaletteStyles.Auto );
	}
	
	public static IStyle SerializeStyle( bool A_0, IPersistBase A_1, IStyle A_2, IStyle A_3, PaletteStyles A_4 )
	{
		return GaugeUtilities.SerializeStyle( A_0, A_1, A_2, A_3, A_4, "Style" );
	}

	public static IStyle SerializeStyle( bool A_0, IPersistBase A_1, IStyle A_2, IStyle A_3, PaletteStyles A_4, string A_5 )
	{
		bool flag2;
		return GaugeUtilities.SerializeStyle( A_0, A_1, A_2, A_3, A_4, A_5, out flag2 );
	}
	
	public static IStyle SerializeStyle( bool A_0, IPersistBase A_1, IStyle A_2, IStyle A_3, PaletteStyles A_4, string A_5, out bool A_6 )
	{
		string s = null;
		if( A_0 )
		{
			if( A_4 == PaletteStyles.Always || ( A_4 == PaletteStyles.Auto && A_2.Name != A_3.Name ) )
			{
				s = A_2.Name;
			}
		}
		
		A_1.Serialize( A_5, ref s );
		if( A_0 )
		{
			A_6 = true;
			return A_2;
		}
		else if( !GaugeUtilities.IsNullOrEmpty( s ) )
		{
			A_6 = true;
			var constructorInfo = A_2.GetType().GetConstructor( new Type[] { typeof( string ) } );
			return ( IStyle )constructorInfo.Invoke( new object[] { s } );
		}
		else
		{
			A_6 = false;
			if( ( A_1.Flags & PersFlags.Template ) != 0 )
			{
				return A_2;
			}
			else
			{
				return A_3;
			}
		}
	}

	public static void SerializeBytes( string A_0, bool A_1, IPersistBase A_2, ref byte[] A_3 )
	{
		string s = null;
		
		if( A_1 && ( ( A_3 != null ) && ( A_3.Length != 0 ) ) )
		{
			s = Convert.ToBase64String( A_3 );
		}
		
		A_2.Serialize( A_0, ref s );
		
		if( !A_1 )
		{
			if( ( s != null ) && ( s != string.Empty ) )
			{
				A_3 = Convert.FromBase64String( s );
			}
			else
			{
				A_3 = null;
			}
		}
	}

	public static StyleTargetTypes GetStyleTargetType( Type A_0 )
	{
		if( A_0 == typeof( RadialGauge ) )
		{
			return StyleTargetTypes.RadialGauge;
		}
		else if( A_0 == typeof( HorizontalGauge ) )
		{
			return StyleTargetTypes.HorizontalGauge;
		}
		else if( A_0 == typeof( VerticalGauge ) )
		{
			return StyleTargetTypes.VerticalGauge;
		}
		else if( A_0 == typeof( DigitalPanel ) )
		{
			return StyleTargetTypes.DigitalPanel;
		}
		else
		{
			throw new ArgumentException( "Invalid target." );
		}
	}

	public static void DrawDebugBounds( IGraphicsEx A_0, RectangleF A_1, float A_2 )
	{
		GraphicsState status = A_0.Save();

		A_0.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
		
		using( Brush brush = new SolidBrush( Color.White ) )
		{
			A_0.FillRectangle( brush, A_1.X, A_1.Y, A_1.Width, A_1.Height );
		}
		
		using( Pen pen = new Pen( Color.Red, A_2 ) )
		{
			A_0.DrawLine( pen, A_1.X, A_1.Y, A_1.Width + A_1.X, A_1.Height + A_1.Y );
		}
		
		using( Pen pen2 = new Pen( Color.Black, A_2 ) )
		{
			pen2.LineJoin = LineJoin.Round;
			A_0.DrawRectangle( pen2, A_1.X, A_1.Y, A_1.Width, A_1.Height );
		}
		
		A_0.Restore( status );
	}

	public static void AssignTargetValue( IIndicator A_0, CalculatedValue A_1 )
	{
		if( ( Value )A_1 == null )
		{
			return;
		}
		
		if( A_1.SourceValue == A_0 )
		{
			throw new ArgumentException( "Recursion detected." );
		}
		
		if( A_1.TargetValue != null )
		{
			throw new ArgumentException( "A calculated value cannot have more than one target value." );
		}
		
		A_1.TargetValue = A_0;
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
	
	public static string DescribeRange( IRange A_0 )
	{
		return string.Format( "{0} ({1}, {2})", A_0.GetType().Name, A_0.Min, A_0.Max );
	}

	public static bool MatricesEqual( Matrix A_0, Matrix A_1 )
	{
		for( int i = 0; i < A_0.Elements.Length; i++ )
		{
			if( A_0.Elements[ i ] != A_1.Elements[ i ] )
			{
				return false;
			}
		}
		return true;
	}

	public static bool IsIdentityMatrix( Matrix A_0 )
	{
		using( Matrix matrix = new Matrix() )
		{
			matrix.Reset();
			return GaugeUtilities.MatricesEqual( A_0, matrix );
		}
	}

	public static string MatrixToString( Matrix A_0 )
	{
		StringBuilder builder = new StringBuilder();
		foreach( float num in A_0.Elements )
		{
			float num2 = num;
			builder.Append( num2 );
			builder.Append( "," );
		}
		builder.Length -= 1;
		return builder.ToString();
	}

	public static FileInfo CreateLogFile( string A_0 )
	{
		return GaugeUtilities.CreateLogFile( A_0, true );
	}

	public static FileInfo CreateLogFile( string A_0, bool A_1 )
	{
		FileInfo info;
		try
		{
			string path = Path.Combine( ApplicationPaths.Instance.ApplicationDirectory.FullName, "Log" );
			if( !Directory.Exists( path ) )
			{
				Directory.CreateDirectory( path );
			}
			
			string str2 = Path.Combine( path, string.Format( "{0}.{1}.log", 
				A_0, AssemblyMetadata.Instance.AssemblyVersion ) );
			
			if( A_1 )
			{
				try
				{
					if( File.Exists( str2 ) )
					{
						File.Delete( str2 );
					}
				}
				catch( Exception )
				{
				}
			}
			
			info = new FileInfo( str2 );
		}
		catch
		{
			info = null;
		}
		return info;
	}

	public static Type[] GetAllowedChildTypes( Type A_0 )
	{
		if( A_0 == typeof( RadialScale ) )
		{
			return new Type[] { typeof( Needle ), typeof( Marker ) };
		}
		else
		{
			return new Type[] { typeof( Filler ), typeof( Marker ) };
		}
	}

	public static float PickNearerValue( float A_0, float A_1, float A_2 )
	{
		PolarPoint c = new PolarPoint( 1f, A_0 );
		PolarPoint c2 = new PolarPoint( 1f, A_1 );
		PolarPoint c3 = new PolarPoint( 1f, A_2 );
		float num = GaugeUtilities.Distance( c.Point, c3.Point );
		float num2 = GaugeUtilities.Distance( c2.Point, c3.Point );
		if( num < num2 )
		{
			return A_0;
		}
		return A_1;
	}

	public static float Distance( PointF A_0, PointF A_1 )
	{
		return ( float )Math.Sqrt( ( double )( ( ( ( A_0.X - A_1.X ) * ( A_0.X - A_1.X ) ) + ( ( A_0.Y - A_1.Y ) * ( A_0.Y - A_1.Y ) ) ) ) );
	}

	public static PointF Midpoint( PointF A_0, PointF A_1 )
	{
		float start = A_0.X;
		float top = A_0.Y;
		float end = A_1.X;
		float bottom = A_1.Y;
		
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

	public static Matrix CreateCenteredMatrix( RectangleF A_0 )
	{
		float num = Math.Min( A_0.Width, A_0.Height );
		return GaugeUtilities.CreateScaledMatrix( A_0, num, num );
	}

	public static RectangleF TransformRectangle( Matrix A_0, RectangleF A_1 )
	{
		PointF tf = new PointF( A_1.X, A_1.Y );
		PointF[] points = new PointF[] { tf, PointF.Empty, new PointF( 1f, 0f ) };
		A_0.TransformPoints( points );
		PointF tf2 = points[ 0 ];
		float num = GaugeUtilities.Distance( points[ 1 ], points[ 2 ] );
		return new RectangleF( tf2, new SizeF( A_1.Width * num, A_1.Height * num ) );
	}

	private static Matrix CreateScaledMatrix( RectangleF A_0, float A_1, float A_2 )
	{
		PointF tf = new PointF( A_0.Width / 2, A_0.Height / 2 );
		Matrix matrix = AngleMath.CreateFlipYMatrix();
		matrix.Translate( tf.X, -tf.Y );
		matrix.Scale( A_1 / 2, A_2 / 2 );
		return matrix;
	}

	public static void SerializeCulture( bool A_0, IPersistBase A_1, ref CultureInfo A_2 )
	{
		string str = null;
		if( A_2 != null )
		{
			str = A_2.Name;
		}
		
		A_1.Serialize( "Culture", ref str );
		if( !A_0 )
		{
			if( str != null )
			{
				A_2 = new CultureInfo( str );
			}
			else
			{
				A_2 = null;
			}
		}
	}

	public static double ToRadians( float A_0 )
	{
		return ( ( ( double )A_0 ) * 3.1415926535897931 ) / 180.0;
	}

	public static float ToDegrees( double A_0 )
	{
		return ( float )( ( ( A_0 * 180.0 ) / 3.1415926535897931 ) );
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
