/*
 * Reads an object graph back from a binary stream and fills objects through the IPersistBase
 * callbacks. Start must run first: it checks the header, chooses the plain or compact reader, and
 * records the default assembly and package used to resolve type names. Persistable objects then
 * pull their members by calling the Serialize overloads in the order they were written, because
 * the name arguments are not used to locate data. Complex values go through Read_Object, which
 * reads a data-type byte, resolves the type with Read_Type, and recurses into items, arrays and
 * children. One ObjectManager maps stream ids to objects, types and assemblies, so a repeated
 * reference yields the same instance.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Reflection;
using System.Drawing;

using SysaVo.ChartFX.Base;
using System.Globalization;
using System.ComponentModel.Design.Serialization;

internal sealed class BinaryPersistReader : PersistenceBase, IPersistBase
{
	/// <summary>
	/// Start replaces this with a CompactBinaryReader over the same base stream when the header's
	/// low version byte is 1, and every later read then uses the compact encoding.
	/// </summary>
	BinaryReader		reader;
	/// <summary>
	/// Maps the 64-bit ids in the stream to objects, fonts, types and assemblies already read. They
	/// all share one id space, so a second occurrence of an id returns the first instance.
	/// </summary>
	ObjectManager		manager;

	/// <summary>
	/// Start reads these from the header. Read_Type treats an empty assembly name, or one equal to
	/// filePackage, as the default assembly, and replaces isoDefaultPackage with defaultPackage in
	/// namespaces.
	/// </summary>
	string				filePackage;
	string				isoDefaultPackage;
	string				defaultPackage;
	/// <summary>
	/// Start takes this from the root object's type, and Read_Type uses it to resolve types in the
	/// caller's own assembly.
	/// </summary>
	Assembly			defaultAssembly;
	/// <summary>
	/// True only for the compact format when the high version byte is 0.
	/// </summary>
	bool				bNoVersion;

	#region ctor

	public BinaryPersistReader(Stream stream)
	{
		reader = new BinaryReader(stream);
		manager = new ObjectManager(null, Context);
	}

	#endregion

	#region Read atomic objects

	/// <summary>
	/// Each atomic read ignores the name and default and takes the next value from the stream, so
	/// callers must request values in the written order.
	/// </summary>
	public bool Serialize(string name, ref bool cur, bool bInit)
	{
		cur = reader.ReadBoolean();
		return true;
	}

	bool IPersistBase.Serialize(string name, ref int cur, int bInit)
	{
		cur = reader.ReadInt32();
		return true;
	}

	bool IPersistBase.Serialize(string name, ref short cur, short bInit)
	{
		cur = reader.ReadInt16();
		return true;
	}

	bool IPersistBase.Serialize(string name, ref double cur, double bInit)
	{
		cur = reader.ReadDouble();
		return true;
	}

	bool IPersistBase.Serialize(string name, ref float cur, float bInit)
	{
		cur = reader.ReadSingle();
		return true;
	}

	bool IPersistBase.Serialize(string name, ref string cur, string bInit)
	{
		// A presence byte of 0 gives null and nothing further is read; any other value is followed
		// by the string.
		byte nExists = reader.ReadByte();
		if (nExists == 0)
			cur = null;
		else
			cur = reader.ReadString();
		return true;
	}

	bool IPersistBase.Serialize(string name, ref Color cur, Color bInit)
	{
		// Colors go through Read_Object with id 0, so they are never registered and each one is
		// read in full.
		cur = (Color)Read_Object(name, cur, "A", 0, 0);
		return true;
	}

	bool IPersistBase.Serialize(string name, ref Image img, ObjFlags flags)
	{
		// The layout is an Int32 byte count followed by the encoded image bytes, and a count of 0
		// means no image. Any image already in img is disposed first, even when nothing replaces
		// it.
		int nCount = reader.ReadInt32();

		if (img != null)
		{
			img.Dispose();
			img = null;
		}

		if (nCount != 0)
		{
			byte[]			rg = new byte[nCount];
			reader.Read(rg, 0, nCount);
			MemoryStream	s = new MemoryStream(rg);
			img = Image.FromStream(s);
		}

		return true;
	}

	public bool Serialize(string name, ref Color cur)
	{
		return ((IPersistBase)this).Serialize(name, ref cur, Color.Empty);
	}

	bool IPersistBase.Serialize(string name, ref string cur)
	{
		return ((IPersistBase)this).Serialize(name, ref cur, null);
	}

	bool IPersistBase.Serialize(string name, ref Image img)
	{
		return ((IPersistBase)this).Serialize(name, ref img, 0);
	}

	#endregion

	#region Read complex objects

	/// <summary>
	/// Fonts are reference-tracked. A new font is read as a name count, the names, the size in
	/// points and the style as a UInt32. Only the first name builds the Font, which is then
	/// registered under its id.
	/// </summary>
	public object SerializeAsFont(string name, object vInit, ObjFlags flags)
	{
		long	nId;
		bool	bNew;
		object	o = Read_NullOrExisting(out bNew, out nId);
		if (!bNew)
			return o;

		int			nFontNames = 0;
		float		fFontSize = 8f;
		FontStyle	fsFontStyle = 0;
		((IPersistBase)this).Serialize(name, ref nFontNames, 1);
		string[]	rgFontNames = new string[nFontNames];
		for (int i=0; i<nFontNames; i++)
		{
			string	str = null;
			((IPersistBase)this).Serialize(name, ref str, null);
			rgFontNames[i] = str;
		}
		((IPersistBase)this).Serialize(name, ref fFontSize, 8f);
		fsFontStyle = (FontStyle)ReadEnum(name, fsFontStyle, FontStyle.Regular);

		Font	font = new Font(rgFontNames[0], fFontSize, fsFontStyle, GraphicsUnit.Point);
		manager.RegisterObject(font, nId);
		return font;
	}

	/// <summary>
	/// Reads a UInt32 and converts it to the runtime enum type of e, so e must not be null; eInit
	/// is not used.
	/// </summary>
	public Enum ReadEnum(string name, Enum e, Enum eInit)
	{
		uint	cur = reader.ReadUInt32();
		return (Enum)Enum.ToObject(e.GetType(), cur);
	}

	Enum IPersistBase.Serialize(string name, Enum e, Enum eInit)
	{
		return ReadEnum(name, e, eInit);
	}

	/// <summary>
	/// Reference-tracked read of any object. For a new id, a namespace or the _Initted flag adds
	/// SafeType, which lets Read_Items take element types from the target's int indexer.
	/// </summary>
	public object Serialize(string sName, object obj, string sNameSpace, ObjFlags flags)
	{
		long	nId;
		bool	bNew;
		object	o = Read_NullOrExisting(out bNew, out nId);
		if (!bNew)
			return o;

		if (sNameSpace != null || (flags & ObjFlags._Initted) != 0)
			flags |= ObjFlags.SafeType;
		return Read_Object(sName, obj, sNameSpace, flags, nId);
	}

	#endregion

	#region Read headers

	/// <summary>
	/// Returns false when the leading characters differ from fileType, and those characters are
	/// consumed either way. On success it reads the version, the file mask and the two package
	/// strings.
	/// </summary>
	public bool Start(object objCallerRootNode, string fileType, PersFlags persFlags, EventHandler createDelegate)
	{
		CreateDelegate = createDelegate;

		// See if this is the proper format
		int		nLength = fileType.Length;
		char[]	rgChars = reader.ReadChars(nLength);
		for (int i=0; i<nLength; i++)
			if (rgChars[i] != fileType[i])
				return false;

		// OK, read the stream header
		defaultAssembly = objCallerRootNode.GetType().Assembly;
		defaultPackage = (objCallerRootNode.GetType().Namespace == null) ?
			string.Empty : objCallerRootNode.GetType().Namespace;
		ushort	version = reader.ReadUInt16();
		int		nFileMask = reader.ReadInt32();
		// A low version byte of 1 selects the compact encoding. The switch happens before the
		// package strings, so they are read with the new reader.
		if ((version & 0xFF) == 1)
		{
			reader = new CompactBinaryReader(reader.BaseStream);
			Flags |= PersFlags.Tiny;
			bNoVersion = (version & 0xFF00) == 0;
		}
		else
			bNoVersion = false;
		filePackage = reader.ReadString();
		isoDefaultPackage = reader.ReadString();
		return true;
	}

	public void End()
	{
	}

	#endregion

	public bool CanSerialize(string sClassName)
	{
		return false;
	}

	/// <summary>
	/// Reads the id that precedes every tracked object. Id 0 gives null, and an id the manager
	/// knows returns that object. Only an unknown id sets bNew, so the caller reads the body and
	/// registers it under nId.
	/// </summary>
	private object Read_NullOrExisting(out bool bNew, out long nId)
	{
		nId = reader.ReadInt64();
		if (nId == 0)
		{
			bNew = false;
			return null;
		}

		object	o = manager.GetObject(nId);
		if (o != null)
		{
			bNew = false;
			return o;
		}

		bNew = true;
		return null;
	}

	#region Read type

	/// <summary>
	/// Each type reference starts with an id and a bActivate flag, and both are read even when the
	/// id is known. For an unknown id with bActivate set, the stream holds an assembly id, the
	/// assembly name if that id is new, then the namespace and the type name. Without bActivate the
	/// type comes from objOverride, or from sClassName in the default package.
	/// </summary>
	private Type Read_Type(object objOverride, string sClassName, out bool bNew, out long nId)
	{
		bNew = true;

		// Get reference number
		nId = reader.ReadInt64();
		if (nId == 0)
			return null;

		// See if type already exists
		Type	type = (Type)manager.GetObject(nId);

		bool	bActivate = reader.ReadBoolean();
		if (type == null)
		{
			// If not, create it
			if (bActivate)
			{
				long	nAssemblyId = reader.ReadInt64();
				Assembly	assembly = (Assembly)manager.GetObject(nAssemblyId);
				if (assembly == null)
				{
					string	sAssemblyPackage = reader.ReadString();

					// Try to get remaining parameters
					if (sAssemblyPackage.Length == 0 || sAssemblyPackage == filePackage)
					{
						assembly = defaultAssembly;
					}
					else
					{
						assembly = ObjFlagMapper.LoadAssembly(sAssemblyPackage);
						if (assembly == null)
							return null;
					}
					manager.RegisterObject(assembly, nAssemblyId);
				}

				string	sTypeNamespace = reader.ReadString();
				string	sTypeName = reader.ReadString();
				// For the default assembly the namespace is rewritten to the caller's package.
				// With isoDefaultPackage "A.B" and defaultPackage "C", the namespace "A.B.X."
				// becomes "C.X.". An empty isoDefaultPackage replaces the namespace outright.
				if (assembly == defaultAssembly)
					if (isoDefaultPackage == string.Empty)
						sTypeNamespace = defaultPackage;
					else
						sTypeNamespace = sTypeNamespace.Replace(isoDefaultPackage, defaultPackage);
				else
				{
					sTypeNamespace = ObjFlagMapper.NormalizeAssemblyName(sTypeNamespace);
				}

				// The namespace and type name are joined with no separator, so any separator must
				// come from the stored namespace.
				type = assembly.GetType(sTypeNamespace + sTypeName);

				// Failed! Try it out of the type of the caller
				if (type == null && objOverride != null)
					type = objOverride.GetType();
			}
			else if (objOverride != null)
				type = objOverride.GetType();
			else
				type = defaultAssembly.GetType(
					((defaultPackage == string.Empty) ? string.Empty : defaultPackage + ".")
						+ sClassName);

			manager.RegisterObject(type, nId);
			bNew = true;
		}
		else
			bNew = false;

		return type;
	}

	private Type	Read_Type()
	{
		bool	bNew;
		long	nId;
		return Read_Type(null, null, out bNew, out nId);
	}

	#endregion

	#region Read stuff

	/// <summary>
	/// Finds the public Item indexer that takes one int; its property type is the element type for
	/// SafeType lists.
	/// </summary>
	private PropertyInfo	GetProperty(object obj)
	{
		return obj.GetType().GetProperty("Item", new Type[] { typeof(int) });
	}

	/// <summary>
	/// The stream holds one Int16 TypeCode for all items, then each item as a nonzero byte followed
	/// by the item, and a 0 byte ends the list. The target is cleared before it is filled. Object
	/// items use the tracked Serialize; other items use the shared TypeCode with no per-item code.
	/// </summary>
	private void Read_Items(object obj, ObjFlags flags)
	{
		// Read child type
		TypeCode	tc = (TypeCode)reader.ReadInt16();

		Type		type = null;
		flags = ObjFlagMapper.NormalizeFlags(flags);
		if ((flags & ObjFlags.SafeType) != 0)
			type = GetProperty(obj).PropertyType;

		IListPersist	ilp = obj as IListPersist;
		int[]			rgIndices;
		// An IListPersist target that reports no indices is handled as an ordinary list. Otherwise
		// each item is preceded by its index array, read as an Indices object.
		if (ilp != null)
		{
			object	oEnumFirstItem;
			ilp.EnumaratedItemToIndex(null, out rgIndices, out oEnumFirstItem);
			ilp.Clear();
			if (rgIndices == null)
				ilp = null;
		}
		else
		{
			rgIndices = null;
			ObjFlagMapper.TryClearList(obj);
		}

		// Read items
		while (true)
		{
			if (reader.ReadByte() == 0)
				return;

			if (ilp != null)
				rgIndices = (int[])Serialize(null, null, null, ObjFlags.Indices);
			object	oDefault = null;
			// With SafeType, a fresh instance of the element type is passed as the default, so
			// Read_Object can fill it.
			if (((flags & ObjFlags.SafeType) != 0) && type != null)
				oDefault = ObjFlagMapper.CreateInstance(type, CreateDelegate);
			object	oNew;
			if (tc == TypeCode.Object)
				oNew = Serialize(null, oDefault, null, flags);
			else
				oNew = Read_PrimitiveOrString(null, null, tc, false);

			if (ilp !=  null)
				ilp.AddNewItem(rgIndices, oNew);
			else
				ObjFlagMapper.TryAddItem(obj, oNew);
		}
	}

	#endregion

	#region Read array

	/// <summary>
	/// A boolean says whether an element TypeCode follows, and for Object a type reference follows
	/// it. Two Int32 values come next, and the second is used as the element count. Int32 and
	/// Double arrays are read as raw values. Every other element carries its own TypeCode and gets
	/// the matching element of cur as a default when _Initted is set.
	/// </summary>
	private object Read_Array(Array cur, ObjFlags flags)
	{
		// Find out the type of the array, if there is not overriding one
		Type		type;
		TypeCode	tc;
		if (reader.ReadBoolean())
		{
			tc = (TypeCode)reader.ReadInt16();
			if (tc == TypeCode.Object)
			{
				type = Read_Type();
				tc = System.Type.GetTypeCode(type);
			}
			else
				type = TypeFromCode(tc);
		}
		else
		{
			type = null;
			tc = TypeCode.Object;
		}

		// Okay, declare the type
		int		nLen;
		nLen = reader.ReadInt32();
		nLen = reader.ReadInt32();
		Array	rgArray = System.Array.CreateInstance(type, nLen);

		//  And read the rest
		switch (tc)
		{
			case TypeCode.Int32:
				int[]	rgInts = (int[])rgArray;
				for (int t=0; t<nLen; t++)
					rgInts[t] = reader.ReadInt32();
				break;

			case TypeCode.Double:
				double[]	rgDoubles = (double[])rgArray;
				for (int t=0; t<nLen; t++)
					rgDoubles[t] = reader.ReadDouble();
				break;

			default:
				for (int t=0; t<nLen; t++)
				{
					object	oDefault = null;
					if ((flags & ObjFlags._Initted) != 0 && cur != null && t < cur.Length)
						oDefault = cur.GetValue(t);
					rgArray.SetValue(Read_PrimitiveOrString(oDefault, null, TypeCode.Empty, true), t);
				}
				break;
		}

		return rgArray;
	}

	#endregion

	#region Read sub-types

	// Read Color
	private Color Read_Color()
	{
		// Int16 code: -2 is Color.Empty, and -1 is followed by A, R, G and B bytes, where alpha 0
		// gives Color.Transparent. Any other value is a KnownColor.
		short	sColor = reader.ReadInt16();

		switch (sColor)
		{
			case -2:
				return Color.Empty;
			
			case -1:
				byte	a = reader.ReadByte();
				byte	r = reader.ReadByte();
				byte	g = reader.ReadByte();
				byte	b = reader.ReadByte();
				return (a == 0) ? Color.Transparent : Color.FromArgb(a, r, g, b);

			default:
				return Color.FromKnownColor((KnownColor)sColor);
		}
	}

	// Read Point
	private Point Read_Point()
	{
		// Stored as two Int32 values, X then Y.
		int	x = reader.ReadInt32();
		int	y = reader.ReadInt32();
		return new Point(x, y);
	}

	#endregion

	#region Read values and types

	/// <summary>
	/// A missing override or the NoOverride flag forces a new instance of the stream type;
	/// otherwise objOverride is filled in place. The object is registered under nId before its body
	/// is read, so children that refer back to it get this same instance.
	/// </summary>
	private object Read_Object(string sName, object objOverride, string sNameSpace,
		ObjFlags flags, long nId)
	{
        // Read data type: 0 complex, 1 non-class, 2 list items, 4 array, 5 unchanged
        byte	dt = reader.ReadByte();

		// Hands back the caller's value without reading anything more.
		if (dt == 5)
			return objOverride;

		if (dt == 1)
			switch (reader.ReadByte())
			{
				case 1:
					return Read_Color();

				case 4:
					return Read_Point();

				default:
					return null;
			}

        if (dt == 4)
			return Read_Array(objOverride as Array, flags);

		// Okay, now we have an object or override, so figure it out
		bool	bNew;
		long	nTypeId;
		Type	type = Read_Type(objOverride, sNameSpace, out bNew, out nTypeId);

		if (type == null && objOverride == null)
			return null;

		object	objSerialized;
		if (objOverride == null || (flags & ObjFlags.NoOverride) != 0)
		{
			objSerialized = ObjFlagMapper.CreateInstance(type, CreateDelegate);
			if (objSerialized == null)
				throw new Exception(string.Format("Can't create serialized class. Type: {0} - Name: {1} - Obj: {2}", type.ToString(), sName, objOverride));
		}
		else
			objSerialized = objOverride;

		// Id 0, used for colors and untracked objects, skips registration.
		if (nId != 0)
			manager.RegisterObject(objSerialized, nId);

        // Read list items first (but not children)
        if (dt == 2)
		{
			Read_Items(objSerialized, flags);
            // A second data-type byte after the items decides how the rest is read.
            dt = reader.ReadByte();
		}

		switch (dt)
		{
			case 0:
				if (objSerialized is IPersistable)
					((IPersistable)objSerialized).Serialize(false, this);
				break;

			case 2:
				// Children are read as tracked objects, named by their position, and added to the
				// object. This path returns without the deserialization callback.
				int	nCount = 0;

				while (true)
				{
					byte	nGetNext = reader.ReadByte();
					if (nGetNext == 0)
						break;

					object	objNew = Serialize(nCount.ToString(Culture), null, null, 0);
					ObjFlagMapper.TryAddItem(objSerialized, objNew);

					nCount += 1;
				}

				return objSerialized;
		}

		// The callback runs only after the members are read.
		IDeserializationCallback	o = objSerialized as IDeserializationCallback;
		if (o != null)
			o.OnDeserialization(null);

		return objSerialized;
	}

	// Read a primitive, string or object
	private object Read_PrimitiveOrString(object objPrev, string sName, TypeCode tc, bool bReadComplete)
	{
		// With bReadComplete the TypeCode is read from the stream as an Int16. Otherwise the
		// caller's tc is used, as Read_Items does.
		if (bReadComplete)
		{
			// DATATYPE
			tc = (TypeCode)reader.ReadInt16();
		}

		// Handle a custom thingy
		if (tc == TypeCode.Object)
		{
			// For Object, a subtype byte follows. 0 is an enum: a type reference plus its
			// underlying value with its own TypeCode. 1 is an untracked object, 3 an array, 4 a
			// Point, and any other value a tracked object.
			byte	nDataType = reader.ReadByte();
			switch (nDataType)
			{
				case 0:
					bool	bNew;
					long	nId;
					Type	type = Read_Type(objPrev, null, out bNew, out nId);
					return Enum.ToObject(type, Read_PrimitiveOrString(null, sName, TypeCode.Empty, true));

				case 1:
					return Read_Object(sName, objPrev, null, 0, 0);

				case 3:
					return Read_Array(null, 0);

				case 4:
					return Read_Point();

				default:
					return Serialize(sName, objPrev, null, 0);
			}
		}
			// Otherwise, it's a native object we can read with the default mechanism
		else
		{
			switch (tc)
			{
				case TypeCode.Empty: /*null*/ return null;
				case TypeCode.DBNull: /*DbNull doesn't exist*/ return null;

				case TypeCode.Boolean: return reader.ReadBoolean();
				case TypeCode.Char: return reader.ReadChar();
				case TypeCode.SByte: return reader.ReadSByte();
				case TypeCode.Byte: return reader.ReadByte();
				case TypeCode.Int16: return reader.ReadInt16();
				case TypeCode.UInt16: return reader.ReadUInt16();
				case TypeCode.Int32: return reader.ReadInt32();
				case TypeCode.UInt32: return reader.ReadUInt32();
				case TypeCode.Int64: return reader.ReadInt64();
				case TypeCode.UInt64: return reader.ReadUInt64();
				case TypeCode.Single: return reader.ReadSingle();
				case TypeCode.Double: return reader.ReadDouble();
				case TypeCode.Decimal: return reader.ReadDecimal();
				// A DateTime is stored as a double and converted by
				// AssemblyNameFormatter.FromOleAutomationDate.
				case TypeCode.DateTime: return AssemblyNameFormatter.FromOleAutomationDate(reader.ReadDouble());
				case TypeCode.String: return reader.ReadString();

				default: return null;
			}
		}
	}

	#endregion

	#region IPersistBase Members

	/// <summary>
	/// These members forward to the PersistenceBase state, so the interface and the base class
	/// share the same values.
	/// </summary>
	bool SysaVo.ChartFX.Base.IPersistBase.OpenElement(string name)
	{
		return OpenElement(name);
	}

	void SysaVo.ChartFX.Base.IPersistBase.CloseElement()
	{
		CloseElement();
	}

	int SysaVo.ChartFX.Base.IPersistBase.FileContents
	{
		get
		{
			return base.FileContents;
		}
		set
		{
		    FileContents = value;
		}
	}

	PersFlags SysaVo.ChartFX.Base.IPersistBase.Flags
	{
		get
		{
			return base.Flags;
		}
		set
		{
		    Flags = value;
		}
	}

	int SysaVo.ChartFX.Base.IPersistBase.FileMask
	{
		get
		{
			return base.FileMask;
		}
		set
		{
			base.FileMask = value;
		}
	}

	int SysaVo.ChartFX.Base.IPersistBase.FileVersion
	{
		get
		{
			return base.FileVersion;
		}
		set
		{
			base.FileVersion = value;
		}
	}

	CultureInfo SysaVo.ChartFX.Base.IPersistBase.Culture
	{
		get
		{
			return base.Culture;
		}
		set
		{
			base.Culture = value;
		}
	}

	EventHandler SysaVo.ChartFX.Base.IPersistBase.CreateDelegate
	{
		get
		{
			return base.CreateDelegate;
		}
		set
		{
			base.CreateDelegate = value;
		}
	}

	#endregion
}
