/*
 * Writer over a SerializationInfo: each typed Serialize call adds the current value under its name
 * and ignores the default, so every member is written even when it equals its default. Images and
 * fonts go through the object overload, which stores the value as is. Explicit IPersistBase
 * members forward to the base class, whose Start, End and element calls do nothing.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;

using System.Windows.Forms;
using SysaVo.ChartFX.Base;

internal sealed class SerializingPersister : PersistenceBase2, IPersistBase
{
	//---------------------- structors ------------------------			
	public SerializingPersister(SerializationInfo info, StreamingContext context)
		: base (info, context)
	{
		// has no other members...
	}

	//---------------------------------------
	#region Structure

	//---------------------------------------
	public bool Serialize(string name, ref bool val, bool defVal)
	{
		// SerializationInfo.AddValue throws SerializationException when the name is already
		// present, so each name may be written only once per info; defVal plays no part when
		// writing.
		Info.AddValue (name, val);
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref int val, int defVal)
	{
		Info.AddValue (name, val);
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref Int16 val, Int16 defVal)
	{
		Info.AddValue (name, val);
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref double val, double defVal)
	{
		Info.AddValue (name, val);
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref Single val, Single defVal)
	{
		Info.AddValue (name, val);
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref string val, string defVal)
	{
		Info.AddValue (name, val);
		return true;
	}
	//---------------------------------------
	bool IPersistBase.Serialize (string name, ref Color val, Color defVal)
	{
		Info.AddValue (name, val);
		return true;
	}
	//---------------------------------------		
	bool IPersistBase.Serialize(string name, ref Image val, ObjFlags objFlags)
	{
		// Returns true whatever the object overload returns; that overload does not use typeName
		// or flags.
		Serialize(name, val, "System.Drawing.Image", objFlags);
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
		// The null default is unused here, since writing ignores defaults.
		return ((IPersistBase)this).Serialize (name, ref val, null);
	}
	//---------------------------------------
	bool IPersistBase.Serialize(string name, ref Image val)
	{
		return ((IPersistBase)this).Serialize (name, ref val, ObjFlags.None);
	}
	//---------------------------------------
	public object SerializeAsFont(string name, object val, ObjFlags objFlags)
	{
		Serialize(name, val, "System.Drawing.Font", objFlags);
		return val;
	}
	//---------------------------------------
	//---------------------------------------
	Enum IPersistBase.Serialize(string name, Enum val, Enum defVal)
	{
		return SerializeEnum(name, val, defVal);
	}
	//---------------------------------------
	public Enum SerializeEnum(string name, Enum val, Enum defVal)
	{
		// The enum is stored under its name with its own runtime type and returned unchanged.
		Info.AddValue (name, val);
		return val;
	}
	//---------------------------------------
	public Enum SerializeEnumWithFlag(string name, Enum val, Enum defVal, bool allowBackCompatibility)
	{
		// Writes nothing to Info and returns val as given.
		return val;
	}
	//---------------------------------------
	public object Serialize(string name, object val, string typeName, ObjFlags objFlags)
	{
		// typeName and objFlags are ignored; a null val is stored as null under the name.
		Info.AddValue (name, val);
		return val;
	}
	//---------------------------------------------
	#endregion Structure
	//---------------------------------------

	//---------------------------------------
	//---------------------------------------
	#region IPersistBase Members

	bool IPersistBase.OpenElement(string name)
	{
		return OpenElement(name);
	}

	void IPersistBase.CloseElement()
	{
		CloseElement();
	}

	#endregion

	#region IPersistBase Members


	public bool CanSerialize(string name)
	{
		// Always true, so no member is reported as unwritable.
		return true;
	}

	#endregion

	#region IPersistBase Members

	bool IPersistBase.Start(object objMain, string sSignature, PersFlags flagsInit, EventHandler createDelegate)
	{
		return Start(objMain, sSignature, flagsInit, createDelegate);
	}

	void IPersistBase.End()
	{
		End();
	}

	#endregion

	#region IPersistBase Members


	int IPersistBase.FileContents
	{
		get
		{
			return this.FileContents;
		}
		set
		{
			this.FileContents = value;
		}
	}

	#endregion

	#region IPersistBase Members

	PersFlags IPersistBase.Flags
	{
		get
		{
			return Flags;
		}
		set
		{
			Flags = value;
		}
	}

	#endregion

	#region IPersistBase Members

	int IPersistBase.FileMask
	{
		get
		{
			return FileMask;
		}
		set
		{
			FileMask = value;
		}
	}

	#endregion

	#region IPersistBase Members

	int IPersistBase.FileVersion
	{
		get
		{
			return FileVersion;
		}
		set
		{
			FileVersion = value;
		}
	}

	#endregion

	#region IPersistBase Members

	CultureInfo IPersistBase.Culture
	{
		get
		{
			return Culture;
		}
		set
		{
			// Forwards to the base setter, which discards the value.
			Culture = value;
		}
	}

	#endregion

	#region IPersistBase Members

	EventHandler IPersistBase.CreateDelegate
	{
		get
		{
			return CreateDelegate;
		}
		set
		{
			// Forwards to the base, which keeps nothing and always returns null.
			CreateDelegate = value;
		}
	}

	#endregion
}
