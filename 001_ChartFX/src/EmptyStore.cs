/*
 * Reader-shaped store that reads nothing: every typed Serialize call puts its default into val and
 * reports success, so an object walked through it ends up with its defaults. Image and font calls
 * leave the value untouched, enums return the default, and nested persistable objects are walked
 * through this same store. Start, End, OpenElement and CloseElement do nothing and report success.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Security.Principal;
using System.ComponentModel.Design.Serialization;

using System.Windows.Forms;
using SysaVo.ChartFX.Base;

internal sealed class EmptyStore : IPersistBase
{
	PersFlags	m_flags;
	/// <summary>
	/// Backs both FileContents and FileMask, so setting either one changes the other.
	/// </summary>
	int			m_fileContents;
	int			m_fileVersion;
	CultureInfo	m_culture;
	
	//---------------------- structors ------------------------			
	internal EmptyStore(PersFlags flags)
	{
		m_culture = CultureInfo.InvariantCulture;
		m_flags = flags;
	}
	
	//---------------------------------------
	#region IPersistBase
	public bool Serialize(string name, ref bool val, bool defVal)
	{
		val = defVal;
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref int val, int defVal)
	{
		val = defVal;
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref System.Int16 val, System.Int16 defVal)
	{
		val = defVal;
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref double val, double defVal)
	{
		val = defVal;
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref float val, float defVal)
	{
		val = defVal;
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref string val, string defVal)
	{
		val = defVal;
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref Color val, Color defVal)
	{
		val = defVal;
		return true;
	}
	//---------------------------------------		
	bool IPersistBase.Serialize(string name, ref Image val, ObjFlags objFlags)
	{
		// Leaves val as it is; no default image is assigned.
		return true;
	}
	//---------------------------------------
	public bool Serialize(string name, ref Color val)
	{
		return ((IPersistBase)this).Serialize (name, ref val, Color.Empty);
	}
	//---------------------------------------
	bool IPersistBase.Serialize(string name, ref string val)
	{	
		// Without bit 1 of the flags the string is cleared to null; with it, val keeps the
		// caller's value.
		if( ( m_flags & (PersFlags)1 ) == 0 )
			val = null;
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize(string name, ref Image val)
	{
		return ((IPersistBase)this).Serialize (name, ref val, ObjFlags.None);
	}
	//---------------------------------------
	public object SerializeAsFont(string name, object val, ObjFlags objFlags)
	{
		return val;
	}
	//---------------------------------------
	Enum IPersistBase.Serialize(string name, Enum val, Enum defVal)
	{
		return SerializeEnum(name, val, defVal);
	}
	//---------------------------------------
	public Enum SerializeEnum(string name, Enum val, Enum defVal)
	{
		// The incoming val is ignored, so the default always wins.
		return defVal;
	}
	//---------------------------------------
	public object Serialize(string name, object val, string typeName, ObjFlags objFlags)
	{
		// An IPersistable value is handed this store with false, so every value it asks for
		// through this store comes back as its default; other objects are returned unchanged.
		if (val != null)
		{
			IPersistable persvobj = val as IPersistable;
			if (persvobj != null)
				persvobj.Serialize (false, this);
		}

		return val;
	}
	//---------------------------------------------

	PersFlags IPersistBase.Flags
	{
		get { return m_flags; }
		set { m_flags = value; }
	}	

	int IPersistBase.FileContents
	{
		get { return m_fileContents; }
		set { m_fileContents = value; }
	}	

	int IPersistBase.FileMask
	{
		get { return m_fileContents; }
		set { m_fileContents = value; }
	}
		
	int IPersistBase.FileVersion
	{
		get { return m_fileVersion; }
		set { m_fileVersion = value; }
	}	
	
	CultureInfo IPersistBase.Culture
	{
		get { return m_culture; }
		// The culture stays invariant; assignments are discarded.
		set { /* ignore */ }
	}
	#endregion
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
	public bool CanSerialize (string name)
	{
		// can serialize everything - just ignore
		return true;
	}
	//---------------------------------------

	EventHandler IPersistBase.CreateDelegate
	{
		// Always null, and the setter drops what it is given.
		get { return null; }
		set { }
	}

	#region OpenElement & CloseElement			
	public bool OpenElement (string name)
	{
		return true;
	}
	//---------------------------
	public void CloseElement ()
	{
		// don't do anything.
	}
	#endregion
}
