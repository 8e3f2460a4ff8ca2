/*
 * Shared base for the two SerializationInfo-backed persisters. It holds the info and context they
 * read from or write to, the flags, file contents and version fields, and a fixed invariant
 * culture. Its Start, End, OpenElement and CloseElement do nothing and report success, so nesting
 * adds no structure.
 */
using System;
using System.Globalization;
using System.Security.Principal;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SysaVo.ChartFX.Base;

internal class PersistenceBase2
{
	#region Class members

	protected SerializationInfo Info;
	protected StreamingContext Context;

	protected PersFlags	m_flags;
	/// <summary>
	/// Shared by FileMask and FileContents; both properties read and write this one field.
	/// </summary>
	protected int		m_fileContents;
	protected int		m_fileVersion;
	protected CultureInfo	m_culture;

	#endregion
	
	//---------------------------------------
	public PersistenceBase2(SerializationInfo info, StreamingContext context)
	{
		Info = info;
		Context = context;
		m_culture = CultureInfo.InvariantCulture;
	}
	//---------------------------------------

	//---------------------------------------
	public PersFlags Flags
	{
		get { return m_flags; }
		set { m_flags = value; }
	}	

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
	
	public int FileVersion
	{
		get { return m_fileVersion; }
		set { m_fileVersion = value; }
	}	
	
	public CultureInfo Culture
	{
		get { return m_culture; }
		// The setter discards the value, so Culture stays invariant.
		set { /* ignore */ }
	}	
	//---------------------------------------
	public EventHandler CreateDelegate
	{
		// Always null; assigned delegates are dropped.
		get { return null; }
		set { }
	}
	//---------------------------------------

	//---------------------------
	public bool Start (object objMain, string sSignature, PersFlags flagsInit, EventHandler createDelegate)
	{
		return true;
	}
	//------------------------------
	public void End()
	{
	}
	//---------------------------------------
	

	public bool OpenElement (string name)
	{
		return true;
	}
	//---------------------------
	public void CloseElement()
	{
	}
}
