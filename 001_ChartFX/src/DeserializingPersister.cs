/*
 * Reader over a SerializationInfo: each typed Serialize call looks its name up, stores the found
 * value in val and returns true. When the name is missing it stores the default and returns false.
 * Images and fonts go through the object overload, which resolves a type by name in this class's
 * assembly, then in the System.Drawing assembly, before reading. Explicit IPersistBase members
 * forward to the base class, whose Start,
 * End and element calls do nothing.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using SysaVo.ChartFX.Base;

internal sealed class DeserializingPersister : PersistenceBase2, IPersistBase
{
	#region Class members

	/// <summary>
	/// Filled with Assembly.GetExecutingAssembly, so it holds the assembly containing this class.
	/// </summary>
	Assembly m_assemblyCallingApp;

	#endregion

	#region Construction

	//---------------------------------------
	public DeserializingPersister(SerializationInfo info, StreamingContext context)
		: base (info, context)
	{
		m_assemblyCallingApp = Assembly.GetExecutingAssembly();
	}

	#endregion

	#region IPersistBase Members

	//---------------------------
	/// <summary>
	/// Serializes boolean in structure
	/// </summary>
	public bool Serialize(string name, ref bool val, bool defVal)
	{
		try
		{
			// SerializationInfo.GetBoolean throws SerializationException for a missing name, which
			// the catch turns into defVal and false; other exceptions, such as a failed
			// conversion, still propagate.
			val = Info.GetBoolean (name);
			return true;
		}
		catch (SerializationException)
		{
			val = defVal;
			return false;
		}
	}		
	//---------------------------
	bool IPersistBase.Serialize (string name, ref int val, int defVal)
	{
		try
		{
			val = Info.GetInt32 (name);
			return true;
		}
		catch (SerializationException)
		{
			val = defVal;
			return false;
		}
	}		
	//---------------------------
	bool IPersistBase.Serialize (string name, ref Int16 val, Int16 defVal)
	{
		try
		{
			val = Info.GetInt16 (name);
			return true;
		}
		catch (SerializationException)
		{
			val = defVal;
			return false;
		}
	}		
	//---------------------------
	bool IPersistBase.Serialize (string name, ref double val, double defVal)
	{
		try
		{
			val = Info.GetDouble (name);
			return true;
		}
		catch (SerializationException)
		{
			val = defVal;
			return false;
		}
	}
	//---------------------------
	bool IPersistBase.Serialize (string name, ref Single val, Single defVal)
	{
		try
		{
			val = Info.GetSingle (name);
			return true;
		}
		catch (SerializationException)
		{
			val = defVal;
			return false;
		}
	}
	//---------------------------		
	bool IPersistBase.Serialize (string name, ref string val, string defVal)
	{
		try
		{
			val = Info.GetString (name);
			return true;
		}
		catch (SerializationException)
		{
			val = defVal;
			return false;
		}
	}
	//---------------------------
	bool IPersistBase.Serialize (string name, ref Color val, Color defVal)
	{
		try
		{
			// The type is taken from defVal, so a Color is requested no matter which default is
			// passed.
			val = (Color)Info.GetValue(name, defVal.GetType());
			return true;
		}
		catch (SerializationException)
		{
			val = defVal;
			return false;
		}
	}
	//---------------------------		
	bool IPersistBase.Serialize(string name, ref Image val, ObjFlags objFlags)
	{
		// A null result from the object overload clears val; true is returned whatever was read.
		val = (Image)Serialize (name, val, "System.Drawing.Image", objFlags);
		return true;
	}
	//---------------------------
	public bool Serialize(string name, ref Color val)
	{
		return ((IPersistBase)this).Serialize (name, ref val, Color.Empty);
	}
	//---------------------------
	bool IPersistBase.Serialize(string name, ref string val)
	{
		// A missing name sets the string to null.
		return ((IPersistBase)this).Serialize (name, ref val, null);
	}
	//---------------------------		
	bool IPersistBase.Serialize (string name, ref Image val)
	{
		return ((IPersistBase)this).Serialize (name, ref val, ObjFlags.None);
	}
	//---------------------------		
	public object SerializeAsFont(string name, object val, ObjFlags objFlags)
	{
		return Serialize(name, val, "System.Drawing.Font", objFlags);
	}

	//---------------------------
	//---------------------------		
	Enum IPersistBase.Serialize(string name, Enum val, Enum defVal)
	{
		return SerializeEnum(name, val, defVal);
	}
	//---------------------------
	public Enum SerializeEnum(string name, Enum val, Enum defVal)
	{
		try
		{
			// The enum type comes from val, so val must not be null; a missing name returns
			// defVal.
			return (Enum)Info.GetValue(name, val.GetType());
		}
		catch (SerializationException)
		{
			return defVal;
		}
	}
	//---------------------------		
	public object Serialize (string name, object val, string typeName, ObjFlags objFlags)
	{
		// The type name is appended to a fixed namespace prefix and looked up in
		// m_assemblyCallingApp, then looked up as given in the System.Drawing assembly. An unknown
		// type yields null without reading. A missing name then throws from GetValue, since
		// nothing here catches it.
		Type type = m_assemblyCallingApp.GetType ( "SysaVo.ChartFX." + typeName ); 
		if (type == null)
			type = typeof(Image).Assembly.GetType(typeName);
		if (type == null)
			return null;
		return Info.GetValue(name, type);
	}
	//---------------------------
	//---------------------------		
	#endregion

	#region IPersistBase Members

   
	public bool CanSerialize(string name)
	{
		// Always false for this reader.
		return false;
	}

	#endregion

	#region IPersistBase Members

	bool IPersistBase.OpenElement(string name)
	{
		return this.OpenElement(name);
	}

	void IPersistBase.CloseElement()
	{
		this.CloseElement();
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
			return this.Flags;
		}
		set
		{
			this.Flags = value;
		}
	}

	#endregion

	#region IPersistBase Members

	int IPersistBase.FileMask
	{
		get
		{
			return this.FileMask;
		}
		set
		{
			this.FileMask = value;
		}
	}

	#endregion

	#region IPersistBase Members

	int IPersistBase.FileVersion
	{
		get
		{
			return this.FileVersion;
		}
		set
		{
			this.FileVersion = value;
		}
	}

	#endregion

	#region IPersistBase Members

	CultureInfo IPersistBase.Culture
	{
		get
		{
			return this.Culture;
		}
		set
		{
			this.Culture = value;
		}
	}

	#endregion

	#region IPersistBase Members

	EventHandler IPersistBase.CreateDelegate
	{
		get
		{
			return this.CreateDelegate;
		}
		set
		{
			this.CreateDelegate = value;
		}
	}

	#endregion

	bool IPersistBase.Start(object objMain, string sSignature, PersFlags flagsInit, EventHandler createDelegate)
	{
		return Start(objMain, sSignature, flagsInit, createDelegate);
	}

	void IPersistBase.End()
	{
		End();
	}
}
