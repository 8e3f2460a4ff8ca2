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
	private ObjectIDGenerator m_oidgen;
	private Assembly m_assemblyDef;

	public PersistWriter(Stream A_str)
	{
		m_bw = new BinaryWriter(A_str);
		m_oidgen = new ObjectIDGenerator();
		m_flags |= PersFlags.IsWriting;
	}

	#region Overloads of Serialize() for native types

	public bool Serialize(string A_name, ref bool A_value, bool A_default)
	{
		m_bw.Write(A_value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref int A_value, int A_default)
	{
		m_bw.Write(A_value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref short A_value, short A_default)
	{
		m_bw.Write(A_value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref double A_value, double A_default)
	{
		m_bw.Write(A_value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref float A_value, float A_default)
	{
		m_bw.Write(A_value);
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref string A_value, string A_default)
	{
		byte valid = 0;
		if (A_value != null)
			valid = 1;

		m_bw.Write(valid);

		if (A_value != null)
			m_bw.Write(A_value); // write length, chars

		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref Color A_value, Color A_default)
	{
		m_bw.Write((byte)1);
		m_bw.Write((byte)1);
		if (A_value.IsEmpty)
			m_bw.Write((short)(-2)); // invalid color
		else if (A_value.IsSystemColor)
			m_bw.Write((short)(int)A_value.ToKnownColor()); // known color
		else
		{
			m_bw.Write((short)(-1)); // ARGB color
			m_bw.Write(A_value.A);
			m_bw.Write(A_value.R);
			m_bw.Write(A_value.G);
			m_bw.Write(A_value.B);
		}
		return true;
	}
	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref Image A_value, SysaVo.ChartFX.Base.ObjFlags A_f)
	{
		if (A_value != null)
		{
			MemoryStream ms = new MemoryStream();
			try
			{
				A_value.Save(ms, A_value.RawFormat);
			}
			catch (System.ArgumentException)
			{
				A_value.Save(ms, ImageFormat.Png);	// It's a nonstandard image type (for instance, Metafile), so convert to PNG.
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				A_value.Save(ms, ImageFormat.Png);	// It's a nonstandard image type (for instance, Metafile), so convert to PNG.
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

	public bool Serialize(string A_name, ref Color A_value)
	{
		return ((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(A_name, ref A_value, Color.Empty);
	}

	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref string A_value)
	{
		return ((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(A_name, ref A_value, null);
	}

	bool SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, ref Image A_value)
	{
		return ((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(A_name, ref A_value, 0);
	}


	// Serializes the font in a special way.
	public object SerializeAsFont(string A_name, object A_o, SysaVo.ChartFX.Base.ObjFlags A_f)
	{
		if (a_isNotIdentical(A_o))
		{
			Font f = (Font)A_o;
			FontStyle fs = f.Style;
			string s = f.Name;
			int i = 1;
			float fPoints = f.SizeInPoints;
			((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(A_name, ref i, 1);
			((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(A_name, ref s, null);
			((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(A_name, ref fPoints, 8.0f);
			WriteEnum(A_name, fs, FontStyle.Regular);
		}
		return A_o;
	}

	// Serializes an enum value to the Binary Stream.
	public Enum WriteEnum(string A_name, Enum A_enum, Enum A_default)
	{
		m_bw.Write(Convert.ToInt32(A_enum, m_culture));
		return A_enum;
	}
	Enum SysaVo.ChartFX.Base.IPersistBase.Serialize(string A_name, Enum A_enum, Enum A_default)
	{
		return WriteEnum(A_name, A_enum, A_default);
	}

	public object Serialize(string A_name, object A_o, string A_d, SysaVo.ChartFX.Base.ObjFlags A_f)
	{
		if (a_isNotIdentical(A_o))
		{
			if (A_d != null || (A_f & ObjFlags.New) != 0)
				A_f |= ObjFlags.Content;
			a_serializeObject(A_name, A_o, A_f);
		}
		return A_o;
	}
	#endregion

	#region IPersistBase interface

	// Starts an archive
	public bool Start(object A_to, string A_archive_type, PersFlags A_pers_flags, EventHandler A_crcb)
	{
		ushort m_archiveVersion = 0;
		int m_badDataErrorLimit = 0;
		m_bw.Write(A_archive_type.ToCharArray());
		m_bw.Write(m_archiveVersion);
		m_bw.Write(m_badDataErrorLimit);
		m_assemblyDef = A_to.GetType().Assembly;
		m_bw.Write(GetAssemblyName(m_assemblyDef));
		m_bw.Write(A_to.GetType().Namespace == null ? string.Empty : A_to.GetType().Namespace);
		return true;
	}

	// Ends an archive.
	public void End()
	{
	}
	#endregion

	#region IPersistBase properties and methods

	public bool CanSerialize(string A_name)
	{
		return true;
	}

	#endregion

	#region Utility functions

	private bool a_isNotIdentical(object A_o)
	{
		if (A_o == null)
		{
			m_bw.Write((long)0);
			return false;
		}
		else
		{
			long id;
			bool first_time;
			id = m_oidgen.GetId(A_o, out first_time);
			m_bw.Write(id);
			return first_time;
		}
	}

	private bool a_isNotIdentical(Type A_type, out long A_id, SysaVo.ChartFX.Base.ObjFlags A_f)
	{
		long lid;
		bool first_time;
		A_id = m_oidgen.GetId(A_type, out first_time);
		m_bw.Write(A_id);
		if (A_id == 0)
			return true;

		bool bnew = (A_f & ObjFlags.Content) == 0;
		m_bw.Write(bnew);
		if (first_time && bnew)
		{
			Assembly as_str = A_type.Assembly;
			lid = m_oidgen.GetId(as_str, out bool first);
			m_bw.Write(lid);
			if (first)
			{
				if (as_str == m_assemblyDef)
					m_bw.Write(string.Empty);
				else
					m_bw.Write(GetAssemblyName(as_str));
			}
			string ns = A_type.Namespace == null ? string.Empty : A_type.Namespace;
			string fn = A_type.FullName.Substring(ns.Length);
			m_bw.Write(ns);
			m_bw.Write(fn);
		}
		return first_time;
	}

	private bool a_isNotIdentical(Type A_type)
	{
		long lid;
		return a_isNotIdentical(A_type, out lid, 0);
	}

	private void a_serializeObjectGrid(Type A_type, object A_o, SysaVo.ChartFX.Base.ObjFlags A_f)
	{
		// If it is a collection, save each item.
		IEnumerable ienu = A_o as IEnumerable;
		IListPersist ilp = A_o as IListPersist;
		if (ienu != null)
		{
			PropertyInfo pi = A_type.GetProperty("Item", new Type[] { typeof(int) });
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
			ObjFlags st = ObjFlagMapper.NormalizeFlags(A_f);
			foreach (object index in ienu)
			{
				m_bw.Write((byte)1); // indicate non-null item.
				object item = index;
				if (ilp != null)
				{
					int[] index1;
					ilp.EnumaratedItemToIndex(index, out index1, out item);
					if (index1 != null)
						Serialize(null, index1, null, ObjFlags.Array);
				}

				if (tc == TypeCode.Object)
					Serialize(i.ToString(m_culture), item, null, st);
				else
					a_serializeObjectValue(item, sType, null, false);

				i++;
			}
			m_bw.Write((byte)0); // indicate end of elements
		}
	}

	private void a_serializeArrayGrid(Type A_type, object A_o)
	{
		// If it is a collection, save each item.
		Array a = (Array)A_o;
		bool b = A_type.HasElementType;
		m_bw.Write(b);
		TypeCode tc;
		Type et;
		if (b)
		{
			et = A_type.GetElementType();
			tc = Type.GetTypeCode(et);
			m_bw.Write((short)tc);
			if (tc == TypeCode.Object)
				a_isNotIdentical(et);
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
			case TypeCode.Int32:
				int[] ia = (int[])A_o;
				for (i = 0; i < r; i++)
					m_bw.Write(ia[i]);
				break;
			case TypeCode.Double:
				double[] da = (double[])A_o;
				for (i = 0; i < r; i++)
					m_bw.Write(da[i]);
				break;
			default:
				foreach (object item in a)
					a_serializeObjectValue(item, et, null, b);
				break;
		}
	}

	// A_f is the persistence service flags.
	// Uses IPersistBase and IPersistable methods to serialize various types of objects.
	private void a_serializeObject(string A_name, object A_o, SysaVo.ChartFX.Base.ObjFlags A_f)
	{
		long lid = 0;
		bool f = false;
		var ot = A_o.GetType();
		if ((A_f & ObjFlags.Contents) != 0)
		{
			m_bw.Write((byte)2);
			a_isNotIdentical(ot, out lid, A_f);
			f = true;
			a_serializeObjectGrid(ot, A_o, A_f);
		}

		if ((A_f & ObjFlags.Array) != 0)
		{
			m_bw.Write((byte)4);
			a_serializeArrayGrid(ot, A_o);
		}
		else
		{
			IPersistable p = A_o as IPersistable;
			if (p != null)
			{
				m_bw.Write((byte)0);
				if (!f)
					a_isNotIdentical(ot, out lid, A_f);
				p.Serialize(true, this);
			}
			else if ((A_f & ObjFlags.Contents) != 0)
				m_bw.Write((byte)3);
			else
				m_bw.Write((byte)5);
		}
	}

	// Serializes an object that may be a known native or special type that may use an optimized serialization process.
	private void a_serializeObjectValue(object A_o, Type A_s, string A_d, bool A_save_type)
	{
		TypeCode tC;
		if (A_o == null)
			tC = TypeCode.Empty;
		else
		{
			if (A_s == null)
				A_s = A_o.GetType();
			tC = Type.GetTypeCode(A_s);
		}

		if (A_save_type)
			m_bw.Write((short)tC);

		if (tC == TypeCode.Object)
		{
			if (A_s.IsEnum)
			{
				// The type is an enumerated value, write the enum type and then save the underlying system type.
				m_bw.Write((byte)0);
				a_isNotIdentical(A_s);
				a_serializeObjectValue(A_o, Enum.GetUnderlyingType(A_s), A_d, A_save_type);
			}
			else if (A_s.IsValueType)
			{
				if (A_o is System.Drawing.Color)
				{
					Color c = (Color)A_o;
					m_bw.Write((byte)1);
					((SysaVo.ChartFX.Base.IPersistBase)this).Serialize(A_d, ref c, Color.Empty);
				}
				else if (A_o is System.Drawing.Point)
				{
					Point pnt = (Point)A_o;
					m_bw.Write((byte)4);
					m_bw.Write(pnt.X);
					m_bw.Write(pnt.Y);
				}
				else
				{
					m_bw.Write((byte)1);
					a_serializeObject(A_d, A_o, 0);
				}
			}
			else if (A_s.IsArray)
			{
				m_bw.Write((byte)3);
				a_serializeArrayGrid(A_s, A_o);
			}
			else
			{
				m_bw.Write((byte)2);
				Serialize(A_d, A_o, null, 0);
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
					m_bw.Write((bool)A_o);
					break;

				case TypeCode.Char:
					m_bw.Write((char)A_o);
					break;

				case TypeCode.SByte:
					m_bw.Write((sbyte)A_o);
					break;

				case TypeCode.Byte:
					m_bw.Write((byte)A_o);
					break;

				case TypeCode.Int16:
					m_bw.Write((short)A_o);
					break;

				case TypeCode.UInt16:
					m_bw.Write((ushort)A_o);
					break;

				case TypeCode.Int32:
					m_bw.Write((int)A_o);
					break;

				case TypeCode.UInt32:
					m_bw.Write((uint)A_o);
					break;

				case TypeCode.Int64:
					m_bw.Write((long)A_o);
					break;

				case TypeCode.UInt64:
					m_bw.Write((ulong)A_o);
					break;

				case TypeCode.Single:
					m_bw.Write((float)A_o);
					break;

				case TypeCode.Double:
					m_bw.Write((double)A_o);
					break;

				case TypeCode.Decimal:
					m_bw.Write((decimal)A_o);
					break;

				case TypeCode.DateTime:
					var dt = (DateTime)A_o;
					m_bw.Write(AssemblyNameFormatter.ToOleAutomationDate(dt));
					break;

				case TypeCode.DBNull:// never encountered
					break;

				case TypeCode.String:
					m_bw.Write((string)A_o);
					break;
			}
		}
	}

	bool SysaVo.ChartFX.Base.IPersistBase.OpenElement(string A_name)
	{
		return OpenElement(A_name);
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

internal sealed class CompactBinaryReader : BinaryReader
{
	private bool m_allowStringConversion = false;
	public CompactBinaryReader(Stream A_str) : base(A_str) { }

	public byte ReadCompactByte()
	{
		if (m_allowStringConversion)
			return ReadByte();
		else
			return (byte)ReadInt16();
	}
	public byte[] ReadCompactBytes(int A_ia)
	{
		if (m_allowStringConversion)
			return ReadBytes(A_ia);
		else
		{
			byte[] ba = new byte[A_ia];
			for (int i = 0; i < A_ia; i++)
				ba[i] = (byte)ReadInt16();
			return ba;
		}
	}
	public string ReadCompactString()
	{
		m_allowStringConversion = true;
		string s = ReadString();
		m_allowStringConversion = false;
		return s;
	}
}
#endregion
