/*
 * Writes an object graph to a binary stream through the IPersistBase contract, and reads back
 * bytes in a compact form. Start writes a header first; the typed Serialize overloads then write
 * raw values in call order, storing no names or defaults. Each object, type and assembly gets an
 * id from one shared ObjectIDGenerator, so a repeated reference writes only its id.
 * SerializeObject picks collection, array or IPersistable handling by flags, and
 * IPersistable.Serialize(true, this) calls back into the overloads. CompactBinaryReader reads each
 * byte from a 16-bit value, except inside ReadCompactString, where it reads single bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SysaVo.ChartFX.Base;

#region BinaryWriter class

internal sealed class PersistWriter : PersistenceBase, SysaVo.ChartFX.Base.IPersistBase
{
	// private fields
	private BinaryWriter m_bw;
	/// <summary>
	/// One id space covers objects, types and assemblies. A null object is written as id 0, and
	/// GetId hands out ids from 1 upward.
	/// </summary>
	private ObjectIDGenerator m_oidgen;
	/// <summary>
	/// Set by Start. Types from this assembly write an empty assembly name instead of a full one.
	/// </summary>
	private Assembly m_assemblyDef;

	public PersistWriter(Stream stream)
	{
		m_bw = new BinaryWriter(stream);
		m_oidgen = new ObjectIDGenerator();
		m_flags |= PersFlags.IsWriting;
	}

	#region Overloads of Serialize() for native types

	/// <summary>
	/// Name and default are ignored and the value is always written, so the reader must read every
	/// field in the same order.
	/// </summary>
	public bool Serialize(string name, ref bool value, bool defaultValue)
	{
		m_bw.Write(value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref int value, int defaultValue)
	{
		m_bw.Write(value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref short value, short defaultValue)
	{
		m_bw.Write(value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref double value, double defaultValue)
	{
		m_bw.Write(value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref float value, float defaultValue)
	{
		m_bw.Write(value);
		return true;
	}
	/// <summary>
	/// A null string writes only a 0 marker. Otherwise the marker is 1, then BinaryWriter's
	/// length-prefixed string, so "" writes 1 and then a length of 0.
	/// </summary>
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref string value, string defaultValue)
	{
		byte valid = 0;
		if (value != null)
			valid = 1;

		m_bw.Write(valid);

		if (value != null)
			m_bw.Write(value); // write length, chars

		return true;
	}
	/// <summary>
	/// Writes two 1 bytes, then a short tag: -2 for empty, -1 followed by A, R, G and B bytes, or
	/// the KnownColor value for system colors. For example, FromArgb(128,255,0,0) writes
	/// 1,1,-1,128,255,0,0.
	/// </summary>
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref Color value, Color defaultValue)
	{
		m_bw.Write((byte)1);
		m_bw.Write((byte)1);
		if (value.IsEmpty)
			m_bw.Write((short)(-2)); // invalid color
		else if (value.IsSystemColor)
			m_bw.Write((short)(int)value.ToKnownColor()); // known color
		else
		{
			m_bw.Write((short)(-1)); // ARGB color
			m_bw.Write(value.A);
			m_bw.Write(value.R);
			m_bw.Write(value.G);
			m_bw.Write(value.B);
		}
		return true;
	}
	/// <summary>
	/// Writes an int length and then the encoded bytes, or just 0 for null. The raw format is tried
	/// first, and PNG is used when Save throws ArgumentException or COMException.
	/// </summary>
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref Image value, SysaVo.ChartFX.Base.ObjFlags flags)
	{
		if (value != null)
		{
			MemoryStream ms = new MemoryStream();
			try
			{
				value.Save(ms, value.RawFormat);
			}
			catch (System.ArgumentException)
			{
				value.Save(ms, ImageFormat.Png);	// It's a nonstandard image type (for instance, Metafile), so convert to PNG.
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				value.Save(ms, ImageFormat.Png);	// It's a nonstandard image type (for instance, Metafile), so convert to PNG.
			}
			byte[] ba = ms.ToArray();
			m_bw.Write(ba.Length);
			m_bw.Write(ba);
		}
		else
			m_bw.Write(0);
		return true;
	}
	#endregion

	#region Overloads of Serialize() for special types

	public bool Serialize(string name, ref Color value)
	{
		return ((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(name, ref value, Color.Empty);
	}

	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref string value)
	{
		return ((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(name, ref value, null);
	}

	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, ref Image value)
	{
		return ((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(name, ref value, 0);
	}


	// Serializes the font in a special way.
	public object SerializeAsFont(string name, object obj, SysaVo.ChartFX.Base.ObjFlags flags)
	{
		// Only the first sighting writes a 1, the name, the size in points and the style. A later
		// sighting of the same Font writes only its id.
		if (IsNotIdentical(obj))
		{
			Font f = (Font)obj;
			FontStyle fs = f.Style;
			string s = f.Name;
			int i = 1;
			float fPoints = f.SizeInPoints;
			((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(name, ref i, 1);
			((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(name, ref s, null);
			((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(name, ref fPoints, 8.0f);
			WriteEnum(name, fs, FontStyle.Regular);
		}
		return obj;
	}

	// Serializes an enum value to the Binary Stream.
	public Enum WriteEnum(string name, Enum enumValue, Enum defaultValue)
	{
		// The enum is stored as an Int32 converted with m_culture.
		m_bw.Write(Convert.ToInt32(enumValue, m_culture));
		return enumValue;
	}
	Enum SysaVo.ChartFX.Base.IPersistBase.Serialize(string name, Enum enumValue, Enum defaultValue)
	{
		return WriteEnum(name, enumValue, defaultValue);
	}

	public object Serialize(string name, object obj, string typeName, SysaVo.ChartFX.Base.ObjFlags flags)
	{
		// Writes the id. If this is the first sighting and a typeName or New flag is given,
		// Content is added, and IsNotIdentical then writes false for the type descriptor instead
		// of writing it in full.
		if (IsNotIdentical(obj))
		{
			if (typeName != null || (flags & ObjFlags.New) != 0)
				flags |= ObjFlags.Content;
			SerializeObject(name, obj, flags);
		}
		return obj;
	}
	#endregion

	#region IPersistBase interface

	// Starts an archive
	public bool Start(object target, string archiveType, PersFlags persFlags, EventHandler callback)
	{
		ushort m_archiveVersion = 0;
		int m_badDataErrorLimit = 0;
		// The archive type is written as raw chars with no length prefix, so the reader must know
		// its length. It is followed by a ushort version of 0, an int limit of 0, the assembly
		// name and the namespace (empty if null).
		m_bw.Write(archiveType.ToCharArray());
		m_bw.Write(m_archiveVersion);
		m_bw.Write(m_badDataErrorLimit);
		m_assemblyDef = target.GetType().Assembly;
		m_bw.Write(GetAssemblyName(m_assemblyDef));
		m_bw.Write(target.GetType().Namespace == null ? string.Empty : target.GetType().Namespace);
		return true;
	}

	// Ends an archive.
	public void End()
	{
	}
	#endregion

	#region IPersistBase properties and methods

	public bool CanSerialize(string name)
	{
		return true;
	}

	#endregion

	#region Utility functions

	/// <summary>
	/// Writes the object's id, or 0 for null. It returns true only the first time an object is
	/// seen, so shared and cyclic references are written only once.
	/// </summary>
	private bool IsNotIdentical(object obj)
	{
		if (obj == null)
		{
			m_bw.Write((long)0);
			return false;
		}
		else
		{
			long id;
			bool first_time;
			id = m_oidgen.GetId(obj, out first_time);
			m_bw.Write(id);
			return first_time;
		}
	}

	/// <summary>
	/// Writes the type id, then a bool that is true when Content is unset. On a first sighting with
	/// that bool true, it writes the assembly id, then the assembly name (only the first time the
	/// assembly is seen), the namespace, and the rest of FullName. For example, A.B.Chart writes
	/// "A.B" and ".Chart".
	/// </summary>
	private bool IsNotIdentical(Type type, out long id, SysaVo.ChartFX.Base.ObjFlags flags)
	{
		long lid;
		bool first_time;
		id = m_oidgen.GetId(type, out first_time);
		m_bw.Write(id);
		if (id == 0)
			return true;

		bool bnew = (flags & ObjFlags.Content) == 0;
		m_bw.Write(bnew);
		if (first_time && bnew)
		{
			Assembly as_str = type.Assembly;
			lid = m_oidgen.GetId(as_str, out bool first);
			m_bw.Write(lid);
			if (first)
			{
				if (as_str == m_assemblyDef)
					m_bw.Write(string.Empty);
				else
					m_bw.Write(GetAssemblyName(as_str));
			}
			string ns = type.Namespace == null ? string.Empty : type.Namespace;
			string fn = type.FullName.Substring(ns.Length);
			m_bw.Write(ns);
			m_bw.Write(fn);
		}
		return first_time;
	}

	/// <summary>
	/// Passing no flags makes bnew true, so a new type writes its full descriptor.
	/// </summary>
	private bool IsNotIdentical(Type type)
	{
		long lid;
		return IsNotIdentical(type, out lid, 0);
	}

	/// <summary>
	/// Does nothing for non-enumerables. For an enumerable it writes the TypeCode of its
	/// int-indexed Item property (Object if there is none). Each item gets a 1 marker, an optional
	/// index array from IListPersist, and then the item itself. A final 0 byte ends the list.
	/// </summary>
	private void SerializeObjectGrid(Type type, object obj, SysaVo.ChartFX.Base.ObjFlags flags)
	{
		// If it is a collection, save each item.
		IEnumerable ienu = obj as IEnumerable;
		IListPersist ilp = obj as IListPersist;
		if (ienu != null)
		{
			PropertyInfo pi = type.GetProperty("Item", new Type[] { typeof(int) });
			TypeCode tc;
			Type sType;
			if (pi != null)
			{
				sType = pi.PropertyType;
				tc = Type.GetTypeCode(sType);
			}
			else
			{
				sType = null;
				tc = TypeCode.Object;
			}
			m_bw.Write((short)tc);
			int i = 0;
			ObjFlags st = ObjFlagMapper.NormalizeFlags(flags);
			foreach (object index in ienu)
			{
				m_bw.Write((byte)1); // indicate non-null item.
				object item = index;
				if (ilp != null)
				{
					int[] index1;
					ilp.EnumaratedItemToIndex(index, out index1, out item);
					// The index array is present only when the IListPersist returns one.
					if (index1 != null)
						Serialize(null, index1, null, ObjFlags.Array);
				}

				// Object items go through Serialize with their position as the name; other items
				// are written as compact values of the Item type.
				if (tc == TypeCode.Object)
					Serialize(i.ToString(m_culture), item, null, st);
				else
					SerializeObjectValue(item, sType, null, false);

				i++;
			}
			m_bw.Write((byte)0); // indicate end of elements
		}
	}

	/// <summary>
	/// Writes whether the type has an element type, then its TypeCode, plus a type descriptor when
	/// that code is Object. The rank is always written as 1, followed by the length of dimension 0.
	/// </summary>
	private void SerializeArrayGrid(Type type, object obj)
	{
		// If it is a collection, save each item.
		Array a = (Array)obj;
		bool b = type.HasElementType;
		m_bw.Write(b);
		TypeCode tc;
		Type et;
		if (b)
		{
			et = type.GetElementType();
			tc = Type.GetTypeCode(et);
			m_bw.Write((short)tc);
			if (tc == TypeCode.Object)
				IsNotIdentical(et);
		}
		else
		{
			tc = TypeCode.Object;
			et = null;
		}
		int r = 1; // save rank
		m_bw.Write(r);
		r = a.GetLength(0);
		m_bw.Write(r);
		int i;
		switch (tc)
		{
			// Int32 and Double arrays are written directly. Every other element goes through
			// SerializeObjectValue, which writes a per-element TypeCode when an element type
			// exists.
			case TypeCode.Int32:
				int[] ia = (int[])obj;
				for (i = 0; i < r; i++)
					m_bw.Write(ia[i]);
				break;
			case TypeCode.Double:
				double[] da = (double[])obj;
				for (i = 0; i < r; i++)
					m_bw.Write(da[i]);
				break;
			default:
				foreach (object item in a)
					SerializeObjectValue(item, et, null, b);
				break;
		}
	}

	// flags is the persistence service flags.
	// Uses IPersistBase and IPersistable methods to serialize various types of objects.
	private void SerializeObject(string name, object obj, SysaVo.ChartFX.Base.ObjFlags flags)
	{
		// Tag bytes: 2 for a collection (type then grid), 4 for an array, 0 for IPersistable, 3
		// for a non-persistable collection, 5 otherwise. Both a 2 block and a following tag can
		// appear; a non-persistable list with Contents writes 2, the type, the grid, then 3.
		long lid = 0;
		bool f = false;
		var ot = obj.GetType();
		if ((flags & ObjFlags.Contents) != 0)
		{
			m_bw.Write((byte)2);
			IsNotIdentical(ot, out lid, flags);
			f = true;
			SerializeObjectGrid(ot, obj, flags);
		}

		if ((flags & ObjFlags.Array) != 0)
		{
			m_bw.Write((byte)4);
			SerializeArrayGrid(ot, obj);
		}
		else
		{
			IPersistable p = obj as IPersistable;
			if (p != null)
			{
				m_bw.Write((byte)0);
				// f stops the type descriptor from being written twice after the collection block.
				if (!f)
					IsNotIdentical(ot, out lid, flags);
				p.Serialize(true, this);
			}
			else if ((flags & ObjFlags.Contents) != 0)
				m_bw.Write((byte)3);
			else
				m_bw.Write((byte)5);
		}
	}

	// Serializes an object that may be a known native or special type that may use an optimized serialization process.
	private void SerializeObjectValue(object obj, Type type, string typeName, bool saveType)
	{
		// A null object maps to TypeCode.Empty and writes nothing beyond the optional type code. A
		// supplied type overrides the runtime type.
		TypeCode tC;
		if (obj == null)
			tC = TypeCode.Empty;
		else
		{
			if (type == null)
				type = obj.GetType();
			tC = Type.GetTypeCode(type);
		}

		if (saveType)
			m_bw.Write((short)tC);

		if (tC == TypeCode.Object)
		{
			// Enums write tag 0 and the enum type, then recurse with the underlying integral type.
			if (type.IsEnum)
			{
				// The type is an enumerated value, write the enum type and then save the underlying system type.
				m_bw.Write((byte)0);
				IsNotIdentical(type);
				SerializeObjectValue(obj, Enum.GetUnderlyingType(type), typeName, saveType);
			}
			else if (type.IsValueType)
			{
				// Color and other structs share tag 1. Color's next byte is its own 1, while other
				// structs continue with SerializeObject's 0 or 5.
				if (obj is System.Drawing.Color)
				{
					Color c = (Color)obj;
					m_bw.Write((byte)1);
					((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(typeName, ref c, Color.Empty);
				}
				else if (obj is System.Drawing.Point)
				{
					Point pnt = (Point)obj;
					m_bw.Write((byte)4);
					m_bw.Write(pnt.X);
					m_bw.Write(pnt.Y);
				}
				else
				{
					m_bw.Write((byte)1);
					SerializeObject(typeName, obj, 0);
				}
			}
			else if (type.IsArray)
			{
				// Arrays write tag 3. Reference types write tag 2 and go through Serialize, which
				// writes their id.
				m_bw.Write((byte)3);
				SerializeArrayGrid(type, obj);
			}
			else
			{
				m_bw.Write((byte)2);
				Serialize(typeName, obj, null, 0);
			}
		}
		else
		{
			// Handles the optimized saving of the common value types.  Examples include, bool, int, byte, double/float, string, DateTime.
			TypeCode tc1 = tC;
			switch (tc1)
			{
				case TypeCode.Empty: // Not saved
					break;

				case TypeCode.Object: // never encountered
					break;

				case TypeCode.Boolean:
					m_bw.Write((bool)obj);
					break;

				case TypeCode.Char:
					m_bw.Write((char)obj);
					break;

				case TypeCode.SByte:
					m_bw.Write((sbyte)obj);
					break;

				case TypeCode.Byte:
					m_bw.Write((byte)obj);
					break;

				case TypeCode.Int16:
					m_bw.Write((short)obj);
					break;

				case TypeCode.UInt16:
					m_bw.Write((ushort)obj);
					break;

				case TypeCode.Int32:
					m_bw.Write((int)obj);
					break;

				case TypeCode.UInt32:
					m_bw.Write((uint)obj);
					break;

				case TypeCode.Int64:
					m_bw.Write((long)obj);
					break;

				case TypeCode.UInt64:
					m_bw.Write((ulong)obj);
					break;

				case TypeCode.Single:
					m_bw.Write((float)obj);
					break;

				case TypeCode.Double:
					m_bw.Write((double)obj);
					break;

				case TypeCode.Decimal:
					m_bw.Write((decimal)obj);
					break;

				case TypeCode.DateTime:
					var dt = (DateTime)obj;
					// DateTime is stored as the value returned by
					// AssemblyNameFormatter.ToOleAutomationDate.
					m_bw.Write(AssemblyNameFormatter.ToOleAutomationDate(dt));
					break;

				case TypeCode.DBNull:// never encountered
					break;

				case TypeCode.String:
					// Null never reaches this case, because null maps to Empty, so no presence
					// marker is written.
					m_bw.Write((string)obj);
					break;
			}
		}
	}

	/// <summary>
	/// The explicit interface members forward to the PersistenceBase members.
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
			return FileContents;
		}
		set
		{
			FileContents = value;
		}
	}

	SysaVo.ChartFX.Base.PersFlags SysaVo.ChartFX.Base.IPersistBase.Flags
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

	int SysaVo.ChartFX.Base.IPersistBase.FileMask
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

	int SysaVo.ChartFX.Base.IPersistBase.FileVersion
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

	System.Globalization.CultureInfo SysaVo.ChartFX.Base.IPersistBase.Culture
	{
		get
		{
			return Culture;
		}
		set
		{
			Culture = value;
		}
	}

	EventHandler SysaVo.ChartFX.Base.IPersistBase.CreateDelegate
	{
		get
		{
			return CreateDelegate;
		}
		set
		{
			CreateDelegate = value;
		}
	}

	#endregion
}
#endregion

#region BinaryReader class

/// <summary>
/// Outside ReadCompactString the flag is false, so each compact byte is the low 8 bits of ReadInt16
/// and uses two stream bytes. For example, 0x34 0x12 reads as 0x1234 and gives 0x34.
/// </summary>
internal sealed class CompactBinaryReader : BinaryReader
{
	private bool m_allowStringConversion = false;
	public CompactBinaryReader(Stream stream) : base(stream) { }

	public byte ReadCompactByte()
	{
		if (m_allowStringConversion)
			return ReadByte();
		else
			return (byte)ReadInt16();
	}
	public byte[] ReadCompactBytes(int count)
	{
		if (m_allowStringConversion)
			return ReadBytes(count);
		else
		{
			byte[] ba = new byte[count];
			for (int i = 0; i < count; i++)
				ba[i] = (byte)ReadInt16();
			return ba;
		}
	}
	public string ReadCompactString()
	{
		// The flag is true only while ReadString runs and is reset afterwards.
		m_allowStringConversion = true;
		string s = ReadString();
		m_allowStringConversion = false;
		return s;
	}
}
#endregion
