/*
 * Base holding shared format constants, persistence flags, file contents and version, a fixed
 * invariant culture and a stored creation delegate. It maps basic type codes to types and builds
 * an assembly name through AssemblyNameFormatter, passing it one flag bit. Element opening and
 * closing do nothing and report success.
 */
using System;
using System.Globalization;
using System.Reflection;
using SysaVo.ChartFX.Base;

internal class PersistenceBase
{
	#region Class members

	protected const long BaseValue = 0;

	/// <summary>
	/// Several of these constants share values: NoneMarker, EmptyMarker, ZeroCode and ResetCode are
	/// all 0, so a value alone cannot tell them apart.
	/// </summary>
	protected const byte PrimaryMarker	= 1;		
	protected const byte NoneMarker		= 0;
	protected const byte EmptyMarker	= 0;
	protected const byte SingleMarker	= 1;
	protected const byte DoubleMarker	= 2;
	protected const byte TripleMarker	= 3;

	protected const byte ZeroCode		= 0;		
	protected const byte OneCode		= 1;
	protected const byte TwoCode		= 2;
	protected const byte ThreeCode		= 3;
	protected const byte FourCode		= 4;
	protected const byte FiveCode		= 5;

	protected const byte ResetCode		= 0;
	protected const byte SetCode		= 1;
	protected const byte FourthCode		= 4;

	protected System.Runtime.Serialization.StreamingContext	Context;
	protected PersFlags		m_flags;
	/// <summary>
	/// Shared by FileMask and FileContents, so setting either changes the other.
	/// </summary>
	protected int			m_fileContents;
	protected int			m_fileVersion;
	protected CultureInfo	m_culture;
	/// <summary>
	/// Unlike PersistenceBase2, this base keeps the delegate it is given.
	/// </summary>
	protected EventHandler	m_createDelegate;
	#endregion
	//---------------------------------------

	#region IPersistBase Members
	public PersFlags Flags
	{
		get { return m_flags; }
		set { m_flags = value; }
	}	
	//---------------------------------------
	public int FileMask
	{
		get { return m_fileContents; }
		set { m_fileContents = value; }
	}	

	public int FileContents
	{
		get { return m_fileContents; }
		set { m_fileContents = value; }
	}	
	//---------------------------------------
	public int FileVersion
	{
		get { return m_fileVersion; }
		set { m_fileVersion = value; }
	}	
	//---------------------------------------
	public CultureInfo Culture
	{
		get { return m_culture; }
		set { /* ignore */ }
	}	

	public EventHandler CreateDelegate
	{
		get { return m_createDelegate; }
		set { m_createDelegate = value; }
	}	
	#endregion
	//---------------------------------------

	/// <summary>
	/// Maps a basic type code to its type
	/// </summary>
	protected Type TypeFromCode(TypeCode typeCode)
	{
		// Only the listed codes map; String, Single, SByte, the unsigned types and any other code
		// return null.
		switch (typeCode)
		{
			case TypeCode.Boolean: return typeof(bool);
			case TypeCode.Byte: return typeof(byte);
			case TypeCode.Char: return typeof(char);
			case TypeCode.DateTime: return typeof(DateTime);
			case TypeCode.Decimal: return typeof(decimal);
			case TypeCode.Double: return typeof(double);
			case TypeCode.Int16: return typeof(Int16);
			case TypeCode.Int32: return typeof(Int32);
			case TypeCode.Int64: return typeof(Int64);

			default:
				return null;
		}
	}
	//---------------------------------------
	protected string GetAssemblyName (Assembly assemblyCRT)
	{
		// Passes true as the second argument only when bit 8 of the flags is set.
		return AssemblyNameFormatter.GetAssemblyName (assemblyCRT, ( m_flags & (PersFlags)8 ) != 0);
	}
	//---------------------------
	public bool OpenElement (string name)
	{
		return true;
	}
	public void CloseElement ()
	{
	}
}
